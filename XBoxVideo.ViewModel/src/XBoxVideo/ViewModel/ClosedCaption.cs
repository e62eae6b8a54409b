/*
 * Describes one closed-caption track through its Lcid, Name and Url strings.
 */
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class ClosedCaption
    {
        public string Lcid { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
    }
}

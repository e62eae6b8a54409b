/*
 * A cast member result item that carries a name and a role.
 */
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class Cast : ResultItem
    {
        public string Name { get; set; }
        public string Role { get; set; }
    }
}

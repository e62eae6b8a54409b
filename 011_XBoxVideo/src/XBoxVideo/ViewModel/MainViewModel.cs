using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class MainViewModel : MainVMBase
    {
        public static MainViewModel Instance { get; set; }
    }
}

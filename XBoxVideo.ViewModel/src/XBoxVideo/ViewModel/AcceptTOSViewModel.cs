/*
 * Holds a busy flag that starts true and a token string; setting IsBusy calls RaisePropertyChanged
 * with "IsBusy", but setting Token does not.
 */
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class AcceptTOSViewModel : ResultItem
    {
        private bool isBusy = true;
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        public string Token { get; set; }
    }
}

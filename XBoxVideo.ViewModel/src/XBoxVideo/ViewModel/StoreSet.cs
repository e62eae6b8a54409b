using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    //"Set": {
    //    "Id": 1,
    //    "ThumbnailUrl": "...",
    //    "SourceId": "07C17F6F-3711-4ED8-A096-7768C37A9111",
    //    "Name": "Scorpion King, The"
    //}
    public class StoreSet : ResultItem
    {
        /// <summary>
        /// Starts with the small preview placeholder; the thumbnail itself is loaded later through
        /// LoadIsoImages.
        /// </summary>
        public StoreSet()
        {
            Image = new IsolatedImage(null, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], ImageSize.Medium, false, false, false);
        }

        public IsolatedImage Image { get; set; }

        public override void LoadIsoImages()
        {
            Image.LoadIsoImageAsync();
        }

        public string ThumbnailUrl { get; set; }

        public string Name { get; set; }

        private System.Windows.Input.ICommand setsDetailsCommand;
        public System.Windows.Input.ICommand SetsDetailsCommand
        {
            get
            {
                if (setsDetailsCommand == null)
                {
                    setsDetailsCommand = new RelayCommand(OnSetsDetailsCommand);
                }
                return setsDetailsCommand;
            }
        }

        /// <summary>
        /// Reuses the details request registered under this id, or creates and registers one when
        /// there is none or it is still fetching another set, so the details page always reads the
        /// set that was tapped.
        /// </summary>
        private void OnSetsDetailsCommand()
        {
            var service = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.MovieStoreSetsDetailsRequest);
            var request =  service is StoreSetDetailsRequest ? service as StoreSetDetailsRequest : null;
            if (request == null || request.IsBusy)
            {
                request = new StoreSetDetailsRequest(ServiceRequestIds.MovieStoreSetsDetailsRequest)
                {
                    SetId = Id
                };
                MainViewModel.Instance.ServiceFactory.AddService(request);
            }
            // Set again because a reused request still holds the previous set's id.
            request.SetId = Id;
            // Copies the set name into the result so the details page has a title before its data
            // loads.
            request.Result.DisplayName = Name;
            request.Title = Name;
            // Fetched again, since the page runs only a request that has not loaded, and a reused one has loaded the previous set.
            request.Execute(true);

            // Navigation runs after the request is updated so the page opens on this set.
            MainViewModel.Instance.Navigate(ServiceRequestIds.MovieStoreSetsDetailsRequest);
        }
    }
}

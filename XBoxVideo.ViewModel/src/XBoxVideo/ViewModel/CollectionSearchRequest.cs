/*
 * Models a search over the user's collection with no service call, as PrepareRequestString builds
 * nothing. The constructor or ReadFromState builds a CollectionSearchViewModel whose header fills
 * a localized format string with the search term. OnLoad copies the term to MainViewModel and asks
 * the result to prepare itself before the base load runs. WriteToState saves the term under
 * "SearchTerm" so that ReadFromState can rebuild the same result after a restore.
 */
using BrataLio.ViewModel;
using System;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class CollectionSearchRequest : XboxServiceBase
    {
        public string SearchTerm { get; set; }

        public CollectionSearchRequest()
        {
        }

        public CollectionSearchRequest(string id, string searchTerm)
            : base(id, true)
        {
            this.SearchTerm = searchTerm;

            Result = new CollectionSearchViewModel
            {
                Id = id,
                DisplayName = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_SearchHeaderText"), SearchTerm),
                ClassID = "CollectionSearchViewModel_Search",
                AssociatedSearchTerm = SearchTerm,
            };
        }

        protected override void OnLoad()
        {
            // The shared search term is set first, ahead of both PrepareResult and the base load.
            MainViewModel.Instance.SearchTerm = SearchTerm;
            (Result as CollectionSearchViewModel).PrepareResult();
            base.OnLoad();
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // The result is rebuilt only when the base restore left it null, and the term is read
            // from the key that WriteToState writes.
            if (this.Result == null)
            {
                SearchTerm = stateInfo["SearchTerm"];

                this.Result = new CollectionSearchViewModel
                {
                    Id = Id,
                    DisplayName = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_SearchHeaderText"), SearchTerm),
                    ClassID = "CollectionSearchViewModel_Search",
                    AssociatedSearchTerm = this.SearchTerm,
                };
            }
        }

        public override StateInfo WriteToState()
        {
            StateInfo stateInfo = base.WriteToState();
            stateInfo["SearchTerm"] = SearchTerm;

            return stateInfo;
        }
    }
}

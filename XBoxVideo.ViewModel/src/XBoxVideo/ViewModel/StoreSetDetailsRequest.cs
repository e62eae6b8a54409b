using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Describes a request for store sets
    /// </summary>
    public class StoreSetDetailsRequest : XboxServiceBase
    {
        /// <summary>
        /// Full feed address; PrepareRequestString uses it as the request URL, adding the schema
        /// parameter when needed.
        /// </summary>
        public string SetId { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public StoreSetDetailsRequest()
        {

        }

        public StoreSetDetailsRequest(string id)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            // Override default cache settings
            IsCacheEnabled = true;
            base.CacheLifetime = MainViewModel.Instance.CacheLifeTime;
            IsCompassFeedRequest = true;
            Result = new VideoCollection { Id = id, ClassID = "StoreViewModel_Sets" };
        }

        /// <summary>
        /// SetId must be set before this runs, because a null SetId throws on ToLower.
        /// </summary>
        protected override void PrepareRequestString()
        {
            // If the Set Id being passed in does not already contain
            // the "schema=x.x" parameter, add it.
            if (!SetId.ToLower().Contains(string.Format("?schema={0}", "2.0")))
            {
                // Appends "?schema=2.0", so this assumes SetId has no query string of its own; one
                // that does would end up with two '?'.
                Request = string.Format("{0}?schema={1}",
                    SetId,
                    "2.0");
            }
            else
            {
                // The match is case-insensitive, so an address that already carries "?schema=2.0"
                // is used unchanged.
                Request = SetId;
            }
        }

        /// <summary>
        /// Read from state
        /// </summary>
        public override async System.Threading.Tasks.Task ReadFromState(StateInfo stateInfo)
        {
            // Read base values
            await base.ReadFromState(stateInfo);

            // If the result doesn't exist, recreate it
            if (Result == null)
            {
                // SetId is restored only when Result is missing, because without it no request
                // address can be built.
                SetId = stateInfo["SetId"];

                Result = new VideoCollection { Id = Id, ClassID = "StoreViewModel_Sets", DisplayName = Title };
            }
        }

        /// <summary>
        /// Write the request to the state
        /// </summary>
        public override StateInfo WriteToState()
        {
            var result = base.WriteToState();

            result["SetId"] = SetId;

            return result;
        }
    }
}

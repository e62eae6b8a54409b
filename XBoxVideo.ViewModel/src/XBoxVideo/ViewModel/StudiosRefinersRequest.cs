/*
 * Fetches the list of movie studios or TV networks, up to 100 entries, used to filter the store.
 * The choice rests on Id alone: if it equals the studios refiners request id, the movie studio
 * list is used, and any other Id gets the TV series network list. The same test picks the result's
 * class id in both the constructor and ReadFromState.
 */
using System;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class StudiosRefinersRequest : XboxServiceBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StudiosRefinersRequest()
        {

        }

        public StudiosRefinersRequest(string id)
            : base(id, true)
        {
            IsEdsRequest = true;
            // This ClassID test must stay in step with the one in PrepareRequestString, so the
            // label matches the list that is fetched.
            this.Result = new StudiosCollection
            {
                Id = id,
                DisplayName = "Studios/NetworkRefiners",
                ClassID = (Id.Equals(ServiceRequestIds.StudiosRefinersRequest)) ? "Studio_MovieStore" : "Studio_TVStore"
            };
        }

        protected override void PrepareRequestString()
        {
            if (Id.Equals(ServiceRequestIds.StudiosRefinersRequest))
            {
                Request = string.Format("{0}{1}/metadata/mediaItemTypes/Movie/queryRefiners/studio?maxItems=100&targetDevices=WindowsPC",
                    MainViewModel.Instance.EdsBaseUrl,
                    MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            }
            else
            {
                Request = string.Format("{0}{1}/metadata/mediaItemTypes/TVSeries/queryRefiners/network?maxItems=100&targetDevices=WindowsPC",
                    MainViewModel.Instance.EdsBaseUrl,
                    MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            }

            // ReturnJson is set on every build, whichever branch ran.
            ReturnJson = true;
        }

        /// <summary>
        /// Read from state
        /// </summary>
        public async override System.Threading.Tasks.Task ReadFromState(StateInfo stateInfo)
        {
            // Read base values
            await base.ReadFromState(stateInfo);

            // If the result doesn't exist, recreate it
            if (Result == null)
            {
                Result = new StudiosCollection
                {
                    Id = Id,
                    DisplayName = "Studios/NetworkRefiners",
                    ClassID = (Id.Equals(ServiceRequestIds.StudiosRefinersRequest)) ? "Studio_MovieStore" : "Studio_TVStore"
                };
            }
        }

        /// <summary>
        /// Write the request to the state
        /// </summary>
        public override StateInfo WriteToState()
        {
            // Nothing is added to the base state, because Id alone decides which list gets
            // rebuilt.
            var result = base.WriteToState();

            return result;
        }       
    }
}

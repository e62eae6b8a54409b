/*
 * Pages through store titles from one movie studio or one TV network, sorted by ArrangeBy. Id is
 * compared with the studios request id format filled in with SelectedStudio. A match picks the
 * movie and studio query and class id; anything else picks the TV series and network ones.
 * PrepareRequestString puts the studio, sort order, MaxResult and Offset into the address and
 * relabels the result with the studio name. WriteToState and ReadFromState carry the studio and
 * sort order through a state save, and a restored request starts paging over.
 */
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class StudiosRequest : XboxServiceBase, IPagingServiceRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StudiosRequest()
        {

        }

        public StudiosRequest(string id, string selectedStudio)
            : base(id, true)
        {
            SelectedStudio = selectedStudio;
            IsEdsRequest = true;
            // The test matches only when id was built from the same format with the same studio
            // name. A request later given a different SelectedStudio therefore falls to the
            // network branch.
            Result = new VideoCollection { Id = id, ClassID = (Id.Equals(string.Format(ServiceRequestIds.StudiosRequest, SelectedStudio))) ? "MovieStudio_VideoList" : "TVStudio_VideoList" };
        }

        protected override void PrepareRequestString()
        {
            // The constructor's test is repeated here on every build, since SelectedStudio may
            // have changed since construction.
            if (Id.Equals(string.Format(ServiceRequestIds.StudiosRequest, SelectedStudio)))
            {
                // SelectedStudio goes into the address URL-encoded, and ArrangeBy is
                // written as its enum name.
                Request = string.Format("{0}{1}/browse?studio={2}&orderBy={3}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={4}&skipItems={5}&targetDevices=WindowsPC",
                    MainViewModel.Instance.EdsBaseUrl,
                    MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                    System.Uri.EscapeDataString(SelectedStudio ?? string.Empty),
                    ArrangeBy,
                    MaxResult,
                    Offset);
            }
            else
            {
                // A null studio becomes an empty string before escaping, because
                // Uri.EscapeDataString throws on null.
                Request = string.Format("{0}{1}/browse?network={2}&orderBy={3}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={4}&skipItems={5}&targetDevices=WindowsPC",
                    MainViewModel.Instance.EdsBaseUrl,
                    MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                    System.Uri.EscapeDataString(SelectedStudio ?? string.Empty),
                    ArrangeBy,
                    MaxResult,
                    Offset);
            }

            // The heading follows the current studio name on every build.
            Result.DisplayName = SelectedStudio;

            ReturnJson = true;
        }

        public StorePageSortOrder ArrangeBy { get; set; }

        public string SelectedStudio { get; set; }
        
        /// <summary>
        /// Offset for the result
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Total number of records available
        /// </summary>
        public int AvailableRecordCount { get; set; }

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
                // Only the studio and sort order are restored; paging starts from the beginning
                // rather than resuming.
                SelectedStudio = stateInfo["SelectedStudio"];

                // Don't continue with paging
                ClearResult = true;

                // Enum.Parse throws if the saved text is missing or is not a StorePageSortOrder
                // name. WriteToState saves the value with ToString, so the round trip matches.
                ArrangeBy = (StorePageSortOrder)System.Enum.Parse(typeof(StorePageSortOrder), stateInfo["ArrangeBy"]);

                Result = new VideoCollection { Id = Id, DisplayName = SelectedStudio, ClassID = (Id.Equals(string.Format(ServiceRequestIds.StudiosRequest, SelectedStudio))) ? "MovieStudio_VideoList" : "TVStudio_VideoList" };
            }
        }

        /// <summary>
        /// Write the request to the state
        /// </summary>
        public override StateInfo WriteToState()
        {
            var result = base.WriteToState();

            result["SelectedStudio"] = SelectedStudio;
            // Saved as the enum name, which ReadFromState parses back.
            result["ArrangeBy"] = ArrangeBy.ToString();

            return result;
        }
    }
}

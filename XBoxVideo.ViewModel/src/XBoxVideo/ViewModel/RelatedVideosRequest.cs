/*
 * Builds a related-titles query from ID and VideoType and saves both with the request's state. The
 * constructor only makes the empty VideoCollection and sets IsEdsRequest; ID and VideoType are set
 * by the caller or read back on restore.
 */
using BrataLio.ViewModel;
using System;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Titles related to a movie or a TV series, of the same kind.
    /// </summary>
    public class RelatedVideosRequest : XboxServiceBase
    {
        public string ID { get; set; }

        public VideoType VideoType { get; set; }

        public RelatedVideosRequest()
        {
        }

        public RelatedVideosRequest(string id)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            IsEdsRequest = true;
            Result = new VideoCollection { Id = id };
        }

        protected override void PrepareRequestString()
        {
            // Only a series maps to TVSeries; any other type, a season included, asks for movies.
            // The same value is sent as both source and desired type, so VideoMarketplaceSeries
            // gives mediaItemType=TVSeries&desiredMediaItemTypes=TVSeries.
            string mediaItemType = VideoType == VideoType.VideoMarketplaceSeries ? "TVSeries" : "Movie";
            Request = string.Format("{0}{1}/related?id={2}&mediaItemType={3}&desiredMediaItemTypes={3}&firstPartyOnly=true&targetDevices=WindowsPC&fields={4}",
                MainViewModel.Instance.EdsBaseUrl,
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                ID,
                mediaItemType,
                MainViewModel.Instance.AppSettings.HashEdsGenericValue);
            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                ID = stateInfo["ID"];
                // Enum.Parse throws if the saved name is not a VideoType member.
                VideoType = (VideoType)Enum.Parse(typeof(VideoType), stateInfo["VideoType"]);
                Result = new VideoCollection { Id = Id };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["ID"] = ID;
            state["VideoType"] = VideoType.ToString();
            return state;
        }
    }
}

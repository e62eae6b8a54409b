/*
 * Turns a JSON catalog response into Episode view models and publishes them as one page of a paged
 * list. SetResult parses on the calling thread into a local list, then hands that list to the UI
 * dispatcher. On the UI thread the collection is replaced, the paging service's offset and record
 * count are updated, and the base SetResult is called. GetPurchaseDetails fills in the on-device
 * size of purchased episodes from the provider data of the same item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;

using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class EpisodeCollection : ResultItems<Episode>
    {


        #region Constructors
        public EpisodeCollection()
        {
        }
        #endregion Constructors

        #region Overrides
        public override void SetResult(string data)
        {
            List<Episode> episodes = new List<Episode>();
            var totalCount = 0;

            JObject jo = null;
            try
            {
                jo = JObject.Parse(data);
            }
            catch (Exception ox)
            {
                // A response that is not valid JSON sets Error and leaves the collection and
                // paging state as they were.
                this.Error = ExceptionHandler.HandleError(data, ox);
                return;
            }
            if (jo != null)
            {
                #region TotalCount
                if (jo["Totals"] != null)
                {
                    // Only the first entry under Totals is read; its Count becomes the total
                    // record count, which is stored on the service for the first page only.
                    totalCount = jo["Totals"].FirstOrDefault()["Count"].JsonValueToInt();
                }
                #endregion TotalCount
                var results = jo["Items"] as JArray;
                // When Items is missing or is not an array, nothing is dispatched, so the
                // collection stays as it was and the base SetResult is not called.
                if (results != null)
                {
                    foreach (var item in results)
                    {
                        // A failure in one item is logged and the loop moves on. An episode that
                        // throws before being added is dropped, while one that throws inside
                        // GetPurchaseDetails stays in the list.
                        try
                        {
                            Episode episode = new Episode();
                            episode.Id = item["ZuneId"].JsonValueToString();

                            // While offline, only episodes whose ZuneId is found as purchased are
                            // kept.
                            if (!MainViewModel.Instance.IsInternetAvailable && !PurchaseHistoryHelper.GetStatusIsPurchased(episode.Id)) //Skipping episodes that are not purchased while offline
                                continue;
                            episode.SeasonName = item["ParentSeason"]["Name"].JsonValueToString();
                            episode.EpisodeNumber = item["EpisodeNumber"].JsonValueToString();
                            episode.MediaId = item["ID"].JsonValueToString();
                            episode.Name = item["Name"].JsonValueToString();
                            episode.EpisodeName = item["Name"].JsonValueToString();
                            episode.DurationText = item["Duration"].JsonValueToString();
                            // The raw Duration string is kept as text, converted to seconds, and
                            // then reformatted from those seconds for display.
                            episode.DurationInSeconds = PlaybackHelper.ConvertDurationtoSeconds(item["Duration"].JsonValueToString());
                            episode.DisplayDuration = PlaybackHelper.ConvertToDurationFormat(episode.DurationInSeconds, true);
                            episode.ReleaseDate = item["ReleaseDate"].JsonValueToDateTime().ToShortDateString();
                            episode.Release = item["ReleaseDate"].JsonValueToDateTime();
                            episode.TVSeriesName = item["ParentSeries"]["Name"].JsonValueToString();
                            episode.VideoType = VideoType.VideoMarketplaceEpisode;

                            var resultItems = item["Images"] as JArray;
                            if (resultItems != null)
                            {
                                foreach (var result in resultItems)
                                {
                                    var height = result["Height"].JsonValueToInt();
                                    var width = result["Width"].JsonValueToInt();
                                    // Only an exact 200 by 200 image is used, and the loop stops
                                    // at the first one; with none, the thumbnail stays unset.
                                    if (height == 200 && width == 200)
                                    {
                                        episode.ThumbnailUrl = result["ResizeUrl"].JsonValueToString();
                                        break;
                                    }
                                }
                            }
                            // Added before the purchase details are read; the list holds the same
                            // object, so the size set afterwards still shows up.
                            episodes.Add(episode);

                            var providers = item["Providers"] as JArray;
                            if (providers != null && episode.IsPurchased)
                            {
                                GetPurchaseDetails(providers, episode);
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
                    MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(delegate(string s)
                        {
                            var service = MainVMBase.InstanceBase.ServiceFactory.GetService(this.ServiceId) as IPagingServiceRequest;

                            if (service != null)
                            {
                                // Offset 0 marks the first page, the only time the total count is
                                // stored.
                                if (service.Offset == 0)
                                {
                                    //Update available records count only the offset are equals.
                                    service.AvailableRecordCount = totalCount;
                                    this.Collection.Clear();
                                }
                            }
                            else
                            {
                                this.Collection.Clear();
                            }
                            // Cleared in every case, so each call replaces the list with just this
                            // response's episodes.
                            this.Collection.Clear();
                            foreach (Episode element in episodes)
                            {
                                this.Collection.Add(element);
                            }

                            if (service != null)
                                service.Offset += this.Collection.Count;

                            base.SetResult(data);
                        }), "");
                }
            }
        }


        private void GetPurchaseDetails(JArray providers, Episode episode)
        {
            string deviceType = string.Empty;
            var downLoadMeidaInstanced = string.Empty;

            // Only downloadable episodes look up the purchased media instance whose id is matched
            // below.
            if (episode.IsDownloadable)
            {
                var mediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(episode.Id);
                if (mediaInstance != null)
                {
                    downLoadMeidaInstanced = mediaInstance.MediaInstanceId;
                }
            }

            foreach (var provider in providers)
            {
                deviceType = provider["DeviceType"].JsonValueToString();
                // Only the first provider with device type WindowsPC is read. The loop stops after
                // it whether or not a size was found, and stops at once if it has no
                // ProviderContents.
                if (deviceType == "WindowsPC")
                {
                    JArray arrayProviderContents = provider["ProviderContents"] as JArray;
                    if (arrayProviderContents == null)
                        break;
                    foreach (var result in arrayProviderContents)
                    {
                        //Get Size (On Device) 
                        if (downLoadMeidaInstanced.Equals(result["MediaInstanceID"].JsonValueToString()))
                        {
                            episode.SizeInBytes = result["SizeInBytes"].JsonValueToLong();
                        }
                    }

                    break;
                }
            }
        }
        #endregion Overrides
    }
}

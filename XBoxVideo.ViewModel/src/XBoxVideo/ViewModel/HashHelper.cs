/*
 * Fetches field-set hash values from the media fields endpoint and stores them in the shared app
 * settings. Each method builds a GET request whose path is the region culture string followed by a
 * list of desired fields. It copies the EDS headers into a new dictionary, adds the first
 * authentication header, and on completion stores the response's Fields token. Results arrive
 * later through DownloadFinished, so the setting is not yet updated when the call returns. Only
 * the generic variant raises HashValueGenerated.
 */
using System;
using System.Linq;
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;

namespace XBoxVideo.ViewModel
{
    public static class HashHelper
    {
        /// <summary>
        /// Raised by GenerateGenericHashValue after its request finishes, whether or not a hash was
        /// stored. Both the sender and the arguments are null.
        /// </summary>
        public static event EventHandler HashValueGenerated;

        public static void GenerateGenericHashValue()
        {
            var wr = new WebRequestHelper(RequestMethod.Get);

            wr.Request = string.Format("{0}{1}/fields?desired=ID.Images.MediaGroup.Name.VuiDisplayName.ZuneId.Explanations", "http://eds-anon.xboxlive.com/media/", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            // The headers set next are a copy of the shared EDS headers, so adding the
            // authentication header leaves the shared set unchanged. Add throws if that key is
            // already among the EDS headers, and First throws if RequestHeaders is empty. Both
            // happen outside any try.
            wr.AcceptHeaderRequired = true;

            // Add the EDS headers so the secure request works
            wr.Headers = MainViewModel.Instance.EdsRequestHeaders.ToDictionary(item => item.Key, item => item.Value);

            // Add the authentication headers so it passes EDS JWT check
            wr.Headers.Add(MainViewModel.Instance.RequestHeaders.First().Key, MainViewModel.Instance.RequestHeaders.First().Value);

            // The handler is attached before CallWebService so it is in place when the download
            // finishes.
            wr.DownloadFinished += (s, e) =>
            {
                // A blank result skips parsing and leaves the stored generic hash unchanged, but
                // the event below still fires.
                if (!string.IsNullOrWhiteSpace(e.Result))
                {
                    try
                    {
                        var jObject = JObject.Parse(e.Result);
                        if (jObject != null)
                        {
                            MainViewModel.Instance.AppSettings.HashEdsGenericValue = jObject["Fields"].JsonValueToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Unhandled();
                    }
                }

                // This runs after the try, so subscribers are told even when parsing threw.
                if (HashValueGenerated != null)
                {
                    HashValueGenerated(null, null);
                }
            };

            wr.CallWebService();
        }

        /// <summary>
        /// Same request shape as the generic variant, with a longer field list. There is no
        /// blank-result check here, so an empty response reaches JObject.Parse and is routed to
        /// Unhandled. No event is raised.
        /// </summary>
        public static void GenerateDetailsHashValue()
        {
            var wr = new WebRequestHelper(RequestMethod.Get);

            wr.Request = string.Format("{0}{1}/fields?desired=ID.Name.AllTimeRatingCount.AllTimeAverageRating.Duration.ParentalRating.Studios.Description.ReleaseDate.Images.Genres.ReviewSources.Contributors.Providers.ZuneId.SeasonNumber.IsSeasonComplete.Networks.EpisodeCount.LatestEpisode.ParentSeries.ParentSeason.EpisodeNumber.PreviewUrl", "http://eds-anon.xboxlive.com/media/", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            wr.AcceptHeaderRequired = true;

            // Add the EDS headers so the secure request works
            wr.Headers = MainViewModel.Instance.EdsRequestHeaders.ToDictionary(item => item.Key, item => item.Value);

            // Add the authentication headers so it passes EDS JWT check
            wr.Headers.Add(MainViewModel.Instance.RequestHeaders.First().Key, MainViewModel.Instance.RequestHeaders.First().Value);

            wr.DownloadFinished += (s, e) =>
            {
                try
                {
                    var jObject = JObject.Parse(e.Result);
                    if (jObject != null)
                    {
                        MainViewModel.Instance.AppSettings.HashEdsDetailsValue = jObject["Fields"].JsonValueToString();
                    }
                }
                catch (Exception ex)
                {
                    ex.Unhandled();
                }
            };

            wr.CallWebService();
        }

        /// <summary>
        /// Shorter field list, stored into HashEdsBrowseValue. It raises no event on completion.
        /// </summary>
        public static void GenerateBrowseHashValue()
        {
            var wr = new WebRequestHelper(RequestMethod.Get);

            wr.Request = string.Format("{0}{1}/fields?desired=ID.ZuneId.ParentSeason.Name.EpisodeNumber.Duration.ReleaseDate.ParentSeries.Providers.SeasonNumber.Images", "http://eds-anon.xboxlive.com/media/", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            wr.AcceptHeaderRequired = true;

            // Add the EDS headers so the secure request works
            wr.Headers = MainViewModel.Instance.EdsRequestHeaders.ToDictionary(item => item.Key, item => item.Value);

            // Add the authentication headers so it passes EDS JWT check
            wr.Headers.Add(MainViewModel.Instance.RequestHeaders.First().Key, MainViewModel.Instance.RequestHeaders.First().Value);

            wr.DownloadFinished += (s, e) =>
            {
                try
                {
                    var jObject = JObject.Parse(e.Result);
                    if (jObject != null)
                    {
                        MainViewModel.Instance.AppSettings.HashEdsBrowseValue = jObject["Fields"].JsonValueToString();
                    }
                }
                catch (Exception ex)
                {
                    ex.Unhandled();
                }
            };

            wr.CallWebService();
        }

        /// <summary>
        /// Same pattern for purchase history fields, stored into HashPurchaseHistoryValue. It also
        /// raises no event.
        /// </summary>
        public static void GeneratePurchaseHistoryHashValue()
        {
            var wr = new WebRequestHelper(RequestMethod.Get);

            wr.Request = string.Format("{0}{1}/fields?desired=VuiDisplayName.Images.Providers.ZuneId.ParentSeries.ParentSeason.SeasonNumber.EpisodeNumber.Contributors", "http://eds-anon.xboxlive.com/media/", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            wr.AcceptHeaderRequired = true;

            // Add the EDS headers so the secure request works
            wr.Headers = MainViewModel.Instance.EdsRequestHeaders.ToDictionary(item => item.Key, item => item.Value);

            // Add the authentication headers so it passes EDS JWT check
            wr.Headers.Add(MainViewModel.Instance.RequestHeaders.First().Key, MainViewModel.Instance.RequestHeaders.First().Value);

            wr.DownloadFinished += (s, e) =>
            {
                try
                {
                    var jObject = JObject.Parse(e.Result);
                    if (jObject != null)
                    {
                        MainViewModel.Instance.AppSettings.HashPurchaseHistoryValue = jObject["Fields"].JsonValueToString();
                    }
                }
                catch (Exception ex)
                {
                    ex.Unhandled();
                }
            };

            wr.CallWebService();
        }
    }
}

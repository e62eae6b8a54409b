/*
 * Holds one TV season's details and its purchase offers, filled from a JSON service reply.
 * SetResult copies the season fields from each entry of the reply's Items array, queues
 * GetPurchaseDetails on the UI dispatcher to build the offers from the providers, and then queues
 * the base result handling. GetPurchaseDetails keeps at most one cheapest SD offer and one
 * cheapest HD offer, then sets SelectedVideoFormat. That setter works out the buy price and raises
 * change notices for the texts that depend on the format. CkeckToBlockList later asks a blacklist
 * service about the offer for the chosen format.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using XBoxVideo.ViewModel.BLService;
using DaldaVan.ViewModel;
using BrataLio.ViewModel;
namespace XBoxVideo.ViewModel
{
    public class SeasonDetails : Season
    {
        /// <summary>
        /// Created on first read of Episodes, so that getter never returns null; setting null only
        /// makes the next read create a fresh empty collection.
        /// </summary>
        ObservableCollection<Episode> episodes;
        public ObservableCollection<Episode> Episodes
        {
            get
            {
                if (episodes == null)
                {
                    episodes = new ObservableCollection<Episode>();
                }

                return episodes;
            }
            set
            {
                episodes = value;
                RaisePropertyChanged("Episodes");
            }
        }

        ObservableCollection<Episode> extras;
        public ObservableCollection<Episode> Extras
        {
            get
            {

                if (extras == null)
                {
                    extras = new ObservableCollection<Episode>();
                }
                return extras;
            }
            set
            {
                extras = value;
                RaisePropertyChanged("Extras");
            }
        }

        public bool IsSeasonComplete { get; set; }

        public String LastWeekEpisodeId { get; set; }
        public String Description { get; set; }
        bool isPurchased;
        /// <summary>
        /// IsDownloadable just returns this value, so the setter also raises a change for it;
        /// without that notice, bindings to IsDownloadable would not refresh.
        /// </summary>
        public bool IsPurchased
        {
            get
            {
                return isPurchased;
            }
            set
            {
                isPurchased = value;
                RaisePropertyChanged("IsPurchased");
                RaisePropertyChanged("IsDownloadable");
            }
        }

        public bool IsDownloadable
        {
            get
            {                
                return IsPurchased;                
            }
        }
        public String ParentalRating { get; set; }
        Studio studio;

        /// <summary>
        /// Created on first read, so SetResult can assign Studio.Name without a null check; the
        /// setter raises no change notice.
        /// </summary>
        public Studio Studio
        {
            get
            {
                if (studio == null)
                {
                    studio = new Studio();
                }
                return studio;
            }
            set
            {
                studio = value;
            }
        }
        public string Genre { get; set; }
        int episodeCount;
        public int EpisodeCount
        {
            get
            {
                return episodeCount;
            }
            set
            {
                episodeCount = value;
                RaisePropertyChanged("EpisodeCount");
            }
        }

        /// <summary>
        /// Created on first read; SetResult replaces it for each season entry. Its setter raises
        /// nothing, so views learn of new prices through the OfferInstanceDetails notice that
        /// SelectedVideoFormat raises.
        /// </summary>
        OfferInstance offerInstanceDetails;
        public OfferInstance OfferInstanceDetails
        {
            get
            {
                if (offerInstanceDetails == null)
                {
                    offerInstanceDetails = new OfferInstance();
                }
                return offerInstanceDetails;
            }
            set
            {
                offerInstanceDetails = value;
            }
        }

        /// <summary>
        /// Read by OnSwitchingVideoFormat; setting it does not by itself change
        /// SelectedVideoFormat.
        /// </summary>
        bool isHDSelected;
        public bool IsHDSelected
        {
            get
            {
                return isHDSelected;
            }
            set
            {
                isHDSelected = value;
                RaisePropertyChanged("IsHDSelected");
            }
        }
        
        VideoFormat selectedVideoFormat;
        public VideoFormat SelectedVideoFormat
        {
            get
            {
                return selectedVideoFormat;
            }
            set
            {
                // Both price fields are cleared first, then the cheapest Buy offer of the new
                // format is taken, the first one on a tie. BuyPrice gets that price as text even
                // when it is 0, but BuyDisplayPrice is set only for a positive price. Example: SD
                // offers at 4.99 and 2.99 give BuyPrice "2.99" and that offer's display price;
                // with no SD offer, BuyPrice stays empty and BuyDisplayPrice stays null.
                selectedVideoFormat = value;
                OfferInstanceDetails.BuyPrice = string.Empty;
                OfferInstanceDetails.BuyDisplayPrice = null;
                IEnumerable<OfferDetail> videoBuyOffers = OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == selectedVideoFormat && p.DistributionRight == PurchaseAction.Buy);
                if (videoBuyOffers.Count() > 0)
                {
                    OfferDetail result = videoBuyOffers.Where(p => p.Price == videoBuyOffers.Min(q => q.Price)).FirstOrDefault();
                    if (result != null)
                    {
                        if (result.Price > 0)
                        {
                            OfferInstanceDetails.BuyDisplayPrice = result.DisplayPrice;
                        }
                        OfferInstanceDetails.BuyPrice = result.Price.ToString();
                    }
                }
                // Raised on every set, even for an unchanged format, because the prices were just
                // recomputed and SwitchText and BuyText depend on the format.
                RaisePropertyChanged("OfferInstanceDetails");
                RaisePropertyChanged("SwitchText");
                RaisePropertyChanged("BuyText");
            }
        }

        /// <summary>
        /// False while no offer list has been built; otherwise true if any kept offer is HD.
        /// IsSDAvailable does the same for SD.
        /// </summary>
        public bool IsHDAvailable
        {
            get
            {
                if (this.OfferInstanceDetails.OfferDetailsList != null)
                {
                    return this.OfferInstanceDetails.OfferDetailsList.Any(p => p.VideoFormatType == VideoFormat.HD);
                }
                return false;
            }
        }

        public bool IsSDAvailable
        {
            get
            {
                if (this.OfferInstanceDetails.OfferDetailsList != null)
                {
                    return this.OfferInstanceDetails.OfferDetailsList.Any(p => p.VideoFormatType == VideoFormat.SD);
                }
                return false;
            }
        }

        /// <summary>
        /// True only when HD and SD offers both exist and OfferInstanceDetails.IsFree is false.
        /// </summary>
        public bool IsBothFormatAvailable
        {
            get
            {
                return IsHDAvailable && IsSDAvailable && !OfferInstanceDetails.IsFree;
            }
        }
       
        /// <summary>
        /// Names the other format: with HD selected it returns the switch-to-SD resource, and for
        /// any other value the switch-to-HD one.
        /// </summary>
        public string SwitchText
        {
            get
            {
                return MainViewModel.Instance.GetStringResource(SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_SwitchToSDText" : "WP8_VIDEO_SwitchToHDText");
            }
        }

        /// <summary>
        /// The season name and the format label joined by one space; the HD label is used only when
        /// HD is selected, the SD label otherwise.
        /// </summary>
        public string BuyText
        {
            get
            {
                return String.Format("{0} {1}",this.SeasonName,MainViewModel.Instance.GetStringResource(SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_HDText" : "WP8_VIDEO_SDText"));
            }
        }
        ICommand switchVideoFormatCommand;
        /// <summary>
        /// Created once on first read and reused; running it applies the current IsHDSelected value
        /// to SelectedVideoFormat.
        /// </summary>
        public ICommand SwitchVideoFormatCommand
        {
            get
            {
                if (switchVideoFormatCommand == null)
                {
                    switchVideoFormatCommand = new BrataLio.ViewModel.RelayCommand(OnSwitchingVideoFormat);
                }
                return switchVideoFormatCommand;
            }
        }        
        /// <summary>
        /// A reply that fails to parse clears the season-changed busy flag, records the error and
        /// returns before any field is touched. The base handling is queued only when the reply has
        /// an Items array.
        /// </summary>
        public override void SetResult(string data)
        {
            JObject parsedData = null;
            try
            {
                parsedData = JObject.Parse(data);
            }
            catch (Exception ex)
            {
                MainViewModel.Instance.SetAppBusy("TVDetails_SeasonChanged", false);
                Error = ExceptionHandler.HandleError(data, ex);
                return;
            }
            if (parsedData != null)
            {
                JArray seriesNode = parsedData["Items"] as JArray;
                if (seriesNode != null)
                {
                    // Every entry writes the same properties, so with several entries the last one
                    // wins. An entry that throws is reported and the loop goes on, keeping
                    // whatever fields it had already set.
                    foreach (JToken item in seriesNode)
                    {
                        try
                        {
                            SeasonNumber = item["SeasonNumber"].JsonValueToInt();
                            SeasonName = item["Name"].JsonValueToString();
                            SeasonId = item["ID"].JsonValueToString();
                            Id = item["ZuneId"].JsonValueToString();
                            Description = item["Description"].JsonValueToString();
                            IsSeasonComplete = item["IsSeasonComplete"].JsonValueToBool();
                            ParentalRating = item["ParentalRating"].JsonValueToString();
                            if (item["Networks"] != null)
                            {
                                // Only the first network's name is used.
                                Studio.Name = item["Networks"].FirstOrDefault()["Name"].JsonValueToString();
                            }
                            JArray genreNode = item["Genres"] as JArray;
                            if (genreNode != null)
                            {
                                // Names are joined by a comma with no space and no trailing comma:
                                // genres A and B give "A,B", and a single genre gives "A".
                                Genre = String.Empty;
                                for (int count = 0; count < genreNode.Count; count++)
                                {
                                    if (count == genreNode.Count - 1)
                                    {
                                        Genre += genreNode[count]["Name"].JsonValueToString();
                                    }
                                    else
                                    {
                                        Genre += String.Format("{0},", genreNode[count]["Name"].JsonValueToString());
                                    }
                                }
                            }

                            var latestTvEpisode = item["LatestEpisode"] as JObject;
                            if (latestTvEpisode != null)
                            {
                                LastWeekEpisodeId = latestTvEpisode["ID"].JsonValueToString();

                                // The ID is kept only while the latest episode is at most a week
                                // old. An episode released on the 1st keeps it through the 8th,
                                // since the 1st plus 7 days is not before the 8th, and loses it
                                // from the 9th on.
                                if (latestTvEpisode["ReleaseDate"].JsonValueToDateTime().AddDays(7) < DateTime.Now.Date)
                                {
                                    LastWeekEpisodeId = null;
                                }
                            }

                            var parentSeries = item["ParentSeries"] as JObject;
                            if (parentSeries != null)
                            {
                                SeriesId = parentSeries["ID"].JsonValueToString();
                            }

                            var caroselImages = item["Images"] as JArray;
                            // Tries an exact-size series image first, then one at least as wide,
                            // and last the first image's ResizeUrl with a fixed 200 by 200 JPEG
                            // resize query appended.
                            ThumbnailUrl = ImageHelper.GetExactImageUrl(caroselImages, VideoType.VideoMarketplaceSeries);
                            if (ThumbnailUrl == null)
                            {
                                ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(caroselImages, VideoType.VideoMarketplaceSeries);
                                if (ThumbnailUrl == null)
                                {
                                    ThumbnailUrl = String.Format("{0}{1}", item["Images"].FirstOrDefault()["ResizeUrl"].JsonValueToString(), "&width=200&height=200&contenttype=image/jpeg&resize=true");
                                }
                            }

                            // Reset for each entry so the offers are rebuilt from this reply's
                            // providers; GetPurchaseDetails runs later on the UI dispatcher, not
                            // inside this loop.
                            OfferInstanceDetails = new OfferInstance();
                            JArray providers = item["Providers"] as JArray;
                            if (providers != null)
                            {
                                Deployment.Current.Dispatcher.BeginInvoke(new Action<JArray>(p =>
                                {
                                    GetPurchaseDetails(p);
                                }), providers);
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
                    // Queued after the loop with the raw reply; the empty string passed in is
                    // ignored by the lambda.
                    BrataLio.ViewModel.MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
                        {
                            base.SetResult(data);
                        }), "");
                }
            }
        }
        /// <summary>
        /// Collects Buy offers only from the first provider whose DeviceType is "WindowsPC", and
        /// only from the first of its contents that has an OfferInstances array; if that provider's
        /// ProviderContents is null, the search stops. Offers without OfferDisplay are skipped.
        /// Price, display price and display ID come from parsing that embedded JSON string.
        /// </summary>
        void GetPurchaseDetails(JArray providers)
        {
            string deviceType;
            string displayPrice = String.Empty;
            List<OfferDetail> OfferDetailsList = new List<OfferDetail>();
            // Emptied up front so offers kept by an earlier call are dropped before AddOffers
            // appends the new ones.
            OfferInstanceDetails.OfferDetailsList = new List<OfferDetail>();            
            foreach (JToken provider in providers)
            {
                deviceType = provider["DeviceType"].JsonValueToString();
                if (deviceType == "WindowsPC")
                {
                    var contents = provider["ProviderContents"] as JArray;
                    if (contents == null)
                    {
                        break;
                    }

                    foreach (var content in contents)
                    {
                        var offerInstances = content["OfferInstances"] as JArray;
                        if (offerInstances != null)
                        {
                            foreach (var offerItem in offerInstances)
                            {
                                OfferDetail offer = new OfferDetail();

                                string deliveryFormat = offerItem["DeliveryFormat"].JsonValueToString();
                                // Any delivery format other than the exact text "Streaming" counts
                                // as Progressive.
                                offer.DeliveryFormatType = deliveryFormat.Equals("Streaming") ? DeliveryFormat.Streaming : DeliveryFormat.Progressive;
                                                     
                                displayPrice = offerItem["OfferDisplay"].JsonValueToString();
                                if (!string.IsNullOrEmpty(displayPrice))
                                {
                                    JObject offerDisplay = JObject.Parse(displayPrice);
                                    offer.Price = offerDisplay["price"].JsonValueToDouble();
                                    offer.DisplayPrice = offerDisplay["displayPrice"].JsonValueToString();
                                    offer.SignedOffer = offerItem["SignedOffer"].JsonValueToString();
                                    offer.OfferInstanceId = offerItem["OfferInstanceId"].JsonValueToString();
                                    offer.DistributionRight = PurchaseAction.Buy;
                                    offer.OfferId = offerItem["OfferId"].JsonValueToString();
                                    offer.DisplayId = offerDisplay["offerId"].JsonValueToString();
                                    OfferDetailsList.Add(offer);
                                }
                            }

                            break;
                        }
                    }
                    break;
                }                
            }

            // The one cheapest collected offer, the first on a tie, is the only offer this method
            // marks SD; the others keep the format they were created with. Example: offers at
            // 7.99, 4.99 and 4.99 mark the first 4.99 offer as SD.
            OfferDetail sdTempSelect = OfferDetailsList.Where(p => p.Price == OfferDetailsList.Min(q => q.Price)).FirstOrDefault();
            if (sdTempSelect != null)
            {
                sdTempSelect.VideoFormatType = VideoFormat.SD;
            }
            // SD Progressive offers.
            List<OfferDetail> SDOptions = OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.SD && p.DeliveryFormatType == DeliveryFormat.Progressive).ToList();
            // A progressive offer is preferred; streaming offers of the same format are used only
            // when there is no progressive one.
            if (SDOptions == null || SDOptions.Count() == 0)
            {
                // SD Streaming offers.
                SDOptions = OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.SD && p.DeliveryFormatType == DeliveryFormat.Streaming).ToList();
            }
            AddOffers(SDOptions);

            // HD Progressive offers.
            List<OfferDetail> HDOptions = OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.HD && p.DeliveryFormatType == DeliveryFormat.Progressive).ToList();
            if (HDOptions == null || HDOptions.Count() == 0)
            {
                // HD Streaming offers.
                HDOptions = OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.HD && p.DeliveryFormatType == DeliveryFormat.Streaming).ToList();
            }
            AddOffers(HDOptions);
            // Setting the format runs the price work in its setter. SD is chosen whenever an SD
            // offer was kept; otherwise HD is chosen, even with no HD offer, which leaves the buy
            // price empty.
            this.SelectedVideoFormat = IsSDAvailable ? VideoFormat.SD : VideoFormat.HD;
        }

        /// <summary>
        /// Appends only the cheapest offer of the list, the first on a tie, and nothing for an
        /// empty list, so each call adds at most one offer.
        /// </summary>
        void AddOffers(List<OfferDetail> offers)
        {
            if (offers.Count() != 0)
            {
                OfferDetail tempSelect = offers.Where(p => p.Price == offers.Min(q => q.Price)).FirstOrDefault();
                if (tempSelect != null)
                {
                    OfferInstanceDetails.OfferDetailsList.Add(tempSelect);
                }
            }
        }

        private void OnSwitchingVideoFormat()
        {
            // IsHDSelected must already hold the wanted state when the command runs, because only
            // its value decides the format.
            this.SelectedVideoFormat = this.IsHDSelected ? VideoFormat.HD : VideoFormat.SD;
        }

        /// <summary>
        /// Asks the service whether the offer of the selected format is fully playable. Every path
        /// clears the busy flag and passes false when no offer has that format, the reply is empty or
        /// handling fails.
        /// </summary>
        public void CkeckToBlockList(Action<bool> callback)
        {
            MainViewModel.Instance.SetAppBusy("SeasonBlackListInProcess", true);
            // Only the first offer of the selected format is checked.
            if (OfferInstanceDetails.OfferDetailsList != null && OfferInstanceDetails.OfferDetailsList.Any(p => p.VideoFormatType == selectedVideoFormat))
            {
                string offerInstanceId = OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == selectedVideoFormat).FirstOrDefault().OfferInstanceId;
                TvBlacklistServiceClient client = new TvBlacklistServiceClient();
                EventHandler<IsFullyPlayableCompletedEventArgs> handler = null;
                handler = (se, e) =>
                    {
                        // The handler removes itself before doing any work, so it runs only once
                        // for its own request.
                        client.IsFullyPlayableCompleted -= handler;
                        try
                        {
                            bool result = false;
                            if (!String.IsNullOrEmpty(e.Result))
                            {
                                // The reply is read as a single key:value pair: {"k":true} becomes
                                // "k":true once the braces are removed and it is trimmed, and the
                                // text after the first colon, true, is converted. A missing colon
                                // or a value that is not a boolean throws, and the catch then
                                // reports false.
                                string jsonString = e.Result.Replace("{", "").Replace("}", "").Trim();
                                var splitData = jsonString.Split(':');
                                result = Convert.ToBoolean(splitData[1]);
                            }
                            // The callback runs before the busy flag is cleared.
                            callback(result);
                            MainViewModel.Instance.SetAppBusy("SeasonBlackListInProcess", false);
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                            callback(false);
                            MainViewModel.Instance.SetAppBusy("SeasonBlackListInProcess", false);
                        }
                    };
                client.IsFullyPlayableCompleted +=handler;
                client.IsFullyPlayableAsync(Guid.Parse(offerInstanceId));
            }
            else
            {
                callback(false);
                MainViewModel.Instance.SetAppBusy("SeasonBlackListInProcess", false);
            }
        }
    }
}

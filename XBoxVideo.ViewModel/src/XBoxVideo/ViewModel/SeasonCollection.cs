/*
 * Parses a season lookup JSON response into Season objects and shows them through the UI
 * dispatcher, appending pages when a paging service is registered for ServiceId. Season number 0
 * is not listed; its ID is kept in AllExtraId instead. The thumbnail is the first 200x200 image,
 * and the paging Offset is advanced to the collection size after each load.
 */
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class SeasonCollection : ResultItems<Season>
    {
        double minPrice;
        /// <summary>
        /// Set from the season-0 entry during SetResult; keeps its previous value when a response
        /// has no such entry.
        /// </summary>
        public string AllExtraId { get; set; }
        public string LeastSeasonPrice { get; set; } 
        /// <summary>
        /// Method to create new collection based on result
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override void SetResult(string data)
        {        
            int totalCount = 0;
            List<Season> seasons = new List<Season>();
            Season seasonInfo;
            int seasonNumber = 0;
            string name;
            JObject MediaCollectionLookUp = null;

            try
            {
                MediaCollectionLookUp = JObject.Parse(data);
            }
            catch(Exception ex)
            {
                // A parse failure sets Error and returns before any UI update.
                this.Error = ExceptionHandler.HandleError(data, ex);
                return;
            }

            if (MediaCollectionLookUp != null)
            {
                #region json
                // This read is outside the per-item try, so an empty or absent Totals throws out
                // of SetResult before the dispatch.
                totalCount = MediaCollectionLookUp["Totals"].FirstOrDefault()["Count"].JsonValueToInt();

                if (MediaCollectionLookUp["Items"] as JArray != null)
                {
                    foreach (JToken item in MediaCollectionLookUp["Items"] as JArray)
                    {
                        try
                        {
                            seasonInfo = new Season();
                            seasonInfo.Id = item["ZuneId"].JsonValueToString();
                            seasonInfo.SeasonId = item["ID"].JsonValueToString();
                            name = item["Name"].JsonValueToString();

                            seasonNumber = item["SeasonNumber"].JsonValueToInt();

                            // Season 0 holds extras: its ID goes to AllExtraId and the entry is
                            // skipped, so it never reaches the collection.
                            if (seasonNumber == 0)
                            {
                                name = "Extras";
                                AllExtraId = seasonInfo.SeasonId;
                                continue;
                            }

                            seasonInfo.SeasonName = name;

                            #region TVSeason.Tag
                            JArray jsonImages = item["Images"] as JArray;

                            // If Images is missing, this loop throws and the catch below skips the
                            // season; with no 200x200 image, ThumbnailUrl stays unset.
                            foreach (JToken image in jsonImages)
                            {
                                if (image["Height"].JsonValueToInt() == 200 && image["Width"].JsonValueToInt() == 200)
                                {
                                    seasonInfo.ThumbnailUrl = image["ResizeUrl"].JsonValueToString();
                                    break;
                                }
                            }
                            #endregion

                            seasonInfo.SeasonNumber = seasonNumber;

                            seasons.Add(seasonInfo);

                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
                }
                #endregion
                #region UI

                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                {
                    var ipsr = MainVMBase.InstanceBase.ServiceFactory.GetService(ServiceId) as IPagingServiceRequest;
                    if (ipsr != null)
                    {
                        // Offset 0 marks the first page, so the total is recorded and old items
                        // are cleared; later pages are appended to what is already shown.
                        if (ipsr.Offset == 0)
                        {
                            ipsr.AvailableRecordCount = totalCount;
                            base.Collection.Clear();
                        }
                    }
                    else
                    {
                        // Without a paging service, every response replaces the list.
                        base.Collection.Clear();
                    }

                    foreach (Season season in seasons)
                    {
                        this.Collection.Add(season);
                    }

                    if (ipsr != null)
                    {
                        // The next request starts after what is shown. Example: a first page of 10
                        // items that includes season 0 adds 9 seasons, so Offset becomes 9.
                        ipsr.Offset = this.Collection.Count;
                    }

                    base.SetResult(data);
                }), "");

                #endregion
            }

        }
    }
}

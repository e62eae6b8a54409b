/*
 * Loads the studio or network filter list for a store page, parsing refiners from JSON and falling
 * back to XML when the text is not JSON. Both paths fill studiosList and set IsStudiosLoaded on
 * the parent StoreViewModel, which must be assigned first. On the UI dispatcher, the collection is
 * rebuilt with an "all" entry first, whose label depends on ClassID, followed by the parsed
 * studios. A selected studio is then chosen for the parent.
 */
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace XBoxVideo.ViewModel
{
    public class StudiosCollection : ResultItems<Studio>
    {
        /// <summary>
        /// Scratch instance, reassigned for each parsed refiner on both paths.
        /// </summary>
        private Studio studio;
        /// <summary>
        /// Recreated on every SetResult and again by XmlParsing, so only the latest response's
        /// studios are published.
        /// </summary>
        private List<Studio> studiosList;
        public StoreViewModel StoreViewModelParent { get; set; }
        /// <summary>
        /// Namespace that qualifies every element name looked up in XmlParsing.
        /// </summary>
        XNamespace xmlNamespace = "http://schemas.microsoft.com/eds/2012/05/01/eds";
        public override void SetResult(string data)
        {
            studiosList = new List<Studio>();
            JObject studios = null;

            try
            {
                studios = JObject.Parse(data);
            }
            catch (Exception ex)
            {
                ex.Unhandled();
                // After a JSON failure, the XML parser fills studiosList. studios stays null, so
                // the JSON block is skipped but the UI update below still runs; if XML also fails,
                // Error is set and only the all entry is shown.
                XmlParsing(data);
            }

            if (studios != null)
            {
                JArray mediaQueryRefiners = studios.SelectToken("MediaQueryRefiners") as JArray;

                if (mediaQueryRefiners != null)
                {
                    foreach (JToken token in mediaQueryRefiners)
                    {
                        try
                        {
                            JArray refinersArr = token.SelectToken("Refiners") as JArray;

                            if (refinersArr != null)
                            {
                                foreach (JToken refinerToken in refinersArr)
                                {
                                    studio = new Studio();
                                    studio.Name = refinerToken.SelectToken("Name").JsonValueToString();
                                    studio.Parent = this;
                                    JArray images = refinerToken.SelectToken("Images") as JArray;
                                    if (images != null)
                                    {
                                        foreach (var image in images)
                                        {
                                            // When there are several images, the last one's Url is
                                            // kept.
                                            studio.ImageUrl = image.SelectToken("Url").JsonValueToString();
                                        }
                                    }
                                    studiosList.Add(studio);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
                }

                // Set even when no refiners were found.
                StoreViewModelParent.IsStudiosLoaded = true;
            }
            
             MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
            {
                this.Collection.Clear();                
                // The all entry always occupies index 0, ahead of the parsed studios.
                this.Collection.Add(new Studio()
                {
                    Name = ClassID.Equals("Studio_MovieStore") ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllStudiosText") : MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllNetworksText"),
                    Parent = this
                });

                foreach (Studio studioItem in studiosList)
                {
                    this.Collection.Add(studioItem);
                }

                base.SetResult(data);

                //Studio Filter: Did with this approach to resolve the edge case where there is a delay in
                // loading the Studio filter collection and keeping some default value based on custom logic selected by the user.
                if (this.Collection.Count != 0)
                {
                    // After tombstoning without a preserved app instance, the studio whose name
                    // matches the previously selected one is restored, or null if none matches.
                    // Otherwise the all entry is selected.
                    StoreViewModelParent.SelectedStudio = (!MainVMBase.IsAppInstancePreserved && MainVMBase.IsFromTombStoning)
                        ? this.Collection.FirstOrDefault(p => p.Name == StoreViewModelParent.SelectedStudio.Name)
                        : this.Collection[0];
                }
            }
            ), "");
        }

        private void XmlParsing(string data)
        {
            XDocument xmlStudios = null;
            studiosList = new List<Studio>();

            try
            {
                xmlStudios = XDocument.Parse(data);
            }
            catch (Exception ex)
            {
                this.Error = ExceptionHandler.HandleError(data, ex);
                return;
            }

            if (xmlStudios != null)
            {
                // Expects the first Response, then MediaQueryRefiners, then MediaQueryRefiner,
                // then Refiners. If any is missing no studio is read, as on the JSON path.
                XElement mediaQueryRefiners = xmlStudios.Element(xmlNamespace + "Response")?.Element(xmlNamespace + "MediaQueryRefiners");
                XElement mediaQueryRefiner = mediaQueryRefiners?.Element(xmlNamespace + "MediaQueryRefiner");
                XElement refinersArr = mediaQueryRefiner?.Element(xmlNamespace + "Refiners");
                // Descendants finds Refiner elements at any depth under Refiners.
                IEnumerable<XElement> refinerToken = refinersArr?.Descendants(xmlNamespace + "Refiner") ?? Enumerable.Empty<XElement>();

                foreach (XElement token in refinerToken)
                {
                    try
                    {
                        studio = new Studio();
                        // A Refiner without a Name element throws here and is skipped by the
                        // catch; no images are read on this path.
                        studio.Name = token.Element(xmlNamespace + "Name").Value;
                        studio.Parent = this;
                        studiosList.Add(studio);
                    }
                    catch (Exception ex)
                    {
                        ex.Unhandled();
                    }                   
                }

                // Reached only when the XML parsed, so a failure in both formats leaves
                // IsStudiosLoaded unchanged.
                StoreViewModelParent.IsStudiosLoaded = true;
            }
        }
    }
}

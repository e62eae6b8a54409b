/*
 * Builds the store's genre list from a response that may be JSON or XML. SetResult tries JSON
 * first and falls back to XmlParsing when that parse fails. Either parser fills the shared
 * genresList and marks the parent store's genres as loaded. On the UI thread the collection is
 * then rebuilt with an all-genres entry first, followed by the parsed genres, and the store's
 * selected genre is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class GenresCollection : ResultItems<Genre>
    {
        /// <summary>
        /// Namespace prefixed to every element name in the XML form of the response.
        /// </summary>
        XNamespace xmlNamespace = "http://schemas.microsoft.com/eds/2012/05/01/eds";

        public StoreViewModel StoreViewModelParent { get; set; }

        #region Constructors
        public GenresCollection()
        {
        }
        #endregion Constructors

        #region Overrides
        /// <summary>
        /// Scratch field reused for each genre while parsing.
        /// </summary>
        private Genre genre;
        private List<Genre> genresList;

        public override void SetResult(string data)
        {
            genresList = new List<Genre>();

            JObject jo = null;
            try
            {
                jo = JObject.Parse(data);
            }
            catch (Exception ox)
            {
                // The JSON failure is only logged. jo stays null, so the JSON branch is skipped,
                // and XmlParsing either supplies genresList or sets Error if the data is not XML
                // either.
                ox.Unhandled();
                XmlParsing(data);
            }

            if (jo != null)
            {
                JToken refiners = jo.SelectToken("MediaQueryRefiners");
                var genreResult = refiners as JArray;
                if (genreResult != null)
                {
                    foreach (var item in genreResult)
                    {
                        try
                        {
                            // The Refiners array of each refiner group yields one genre per entry,
                            // named from its Name token.
                            var groupKept = item.SelectToken("Refiners") as JArray;
                            if (groupKept != null)
                            {
                                foreach (var g in groupKept)
                                {
                                    genre = new Genre();

                                    genre.Name = g.SelectToken("Name").JsonValueToString();

                                    genre.Parent = this;

                                    genresList.Add(genre);

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }

                    }
                }
                // Now the genres and Tv shows are primarily Static. So no need for checking isgenreloaded from the API.
                StoreViewModelParent.IsGenresLoaded = true;
            }

            // Runs even when both parsers failed, in which case only the all-genres entry is
            // shown.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(delegate(string s)
                {
                    this.Collection.Clear();

                    // The localized all-genres entry always sits at index 0, so the count check
                    // below always passes and the default selection is this entry.
                    this.Collection.Add(new Genre
                    {
                        Name = MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllGenresText"),
                        Parent = this
                    });

                    foreach (var element in genresList)
                    {
                        this.Collection.Add(element);
                    }

                    base.SetResult(data);
                    // After tombstoning without a preserved app instance, the previous selection
                    // is looked up by name; if no genre has that name, the selection becomes null.
                    if (this.Collection.Count != 0)
                        StoreViewModelParent.SelectedGenre = (!MainVMBase.IsAppInstancePreserved && MainVMBase.IsFromTombStoning) ? this.Collection.FirstOrDefault(p => p.Name == StoreViewModelParent.SelectedGenre.Name) : this.Collection[0];
                }), "");
        }

        private void XmlParsing(string data)
        {
            XDocument doc = null;
            genresList = new List<Genre>();
            try
            {
                doc = XDocument.Parse(data);
            }
            catch (Exception ox)
            {
                this.Error = ExceptionHandler.HandleError(data, ox);
                return;
            }
            if (doc != null)
            {
                // Element returns the first match, so only the first MediaQueryRefiner is read;
                // Descendants then gathers every Refiner under its Refiners.
                var mediaQueryRefiners = doc.Element(xmlNamespace + "Response").Element(xmlNamespace + "MediaQueryRefiners");

                var mediaQueryRefiner = mediaQueryRefiners.Element(xmlNamespace + "MediaQueryRefiner");

                var refiners = mediaQueryRefiner.Element(xmlNamespace + "Refiners");

                var genres = refiners.Descendants(xmlNamespace + "Refiner");

                foreach (var item in genres)
                {
                    try
                    {
                        genre = new Genre();

                        genre.Name = item.Element(xmlNamespace + "Name").Value;

                        genre.Parent = this;

                        genresList.Add(genre);

                    }
                    catch (Exception ex)
                    {
                        // A Refiner without a Name element throws on Value, and the exception is
                        // logged and that genre skipped.
                        ex.Unhandled();
                    }
                }

                // Now the genres and Tv shows are primarily Static. So no need for checking isgenreloaded from the API.
                StoreViewModelParent.IsGenresLoaded = true;
            }
        }
        #endregion Overrides
    }
}

/*
 * Downloads the video client's configuration XML and applies it to app state. GetTunerConfig marks
 * the app busy and fetches the document; on completion it parses it, runs the caller's callback
 * and clears the busy flag. Parsing copies minimum supported versions into AppSettings and merges
 * each listed culture into the shared RegionList, marking TV or movie store support. A culture
 * present in both lists ends up as one entry with both flags. Any parse exception is caught and
 * passed to Unhandled, HasFetched stays unchanged, and the callback still runs.
 */
using BrataLio.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Linq;

namespace XBoxVideo.ViewModel
{
    public class TunerConfigHelper
    {
        /// <summary>
        /// Every element lookup is qualified with this namespace; attributes are read unqualified.
        /// </summary>
        static string xmlNamespace = "http://schemas.microsoft.com/XblWinClient/2012/03";


        private static List<NameValuePair> regionList;
        /// <summary>
        /// Created on first read, so the getter never returns null, even after null is assigned.
        /// </summary>
        public static List<NameValuePair> RegionList
        {
            get
            {
                if (regionList == null)
                {
                    regionList = new List<NameValuePair>();
                }
                return regionList;
            }
            set
            {
                regionList = value;
            }
        }

        /// <summary>
        /// Set only when a parse runs to the end; nothing here resets it.
        /// </summary>
        public static bool HasFetched { get; private set; }

        public static void GetTunerConfig(Action callback)
        {
            const string strConfigContentUrl = "https://settings-ssl.xboxlive.com/XBLWinClient/v2.0_video3/configuration.xml";
            var config = new WebRequestHelper(RequestMethod.GET) { Request = strConfigContentUrl };
            // The same key turns the busy state on here and off after the callback.
            MainViewModel.Instance.SetAppBusy("TunerConfig", true);
            config.DownloadFinished += (s, de) =>
            {
                ParseTunerConfig(de.Result);
                callback();
                MainViewModel.Instance.SetAppBusy("TunerConfig", false);
            };
            config.CallWebService();
        }


        private static void ParseTunerConfig(string response)
        {
            XDocument xdoc = null;
            try
            {
                // XDocument.Parse throws on malformed or null input, and the catch below handles
                // it.
                xdoc = XDocument.Parse(response);

                if (xdoc != null)
                {
                    // A root other than a namespaced clientConfiguration makes this null, and the
                    // next lookup then throws into the catch.
                    var clientConfiguration = xdoc.Element("{" + xmlNamespace + "}" + "clientConfiguration");

                    //Supported Versions
                    var supportedVersion = clientConfiguration.Element("{" + xmlNamespace + "}" + "SupportedVersion");
                    if (supportedVersion != null)
                    {
                        var settings = MainViewModel.Instance.AppSettings;
                        // A missing attribute stores null rather than keeping the previous
                        // setting.
                        settings.MinVideoSignInSupportedVersion = (supportedVersion.Attribute("minVideoSignInSupportedVersion") != null) ? supportedVersion.Attribute("minVideoSignInSupportedVersion").Value : null;
                        settings.MinVideoAppSupportedVersion = (supportedVersion.Attribute("minVideoAppSupportedVersion") != null) ? supportedVersion.Attribute("minVideoAppSupportedVersion").Value : null;
                        settings.MinVideoServiceSupportedVersion = (supportedVersion.Attribute("minVideoServiceSupportedVersion") != null) ? supportedVersion.Attribute("minVideoServiceSupportedVersion").Value : null;
                    }

                    var multiSettings = clientConfiguration.Elements("{" + xmlNamespace + "}" + "multiSetting");
                    foreach (var multiSetting in multiSettings)
                    {
                        var settingName = multiSetting.Attribute("name");
                        var values = multiSetting.Elements("{" + xmlNamespace + "}" + "multiSettingValue");

                        foreach (var multiValue in values)
                        {
                            // Entries are matched on their full culture string, so repeated
                            // fetches and the second list update existing entries instead of
                            // duplicating them.
                            var culture = RegionList.Where(p => p.CultureString == multiValue.Value).FirstOrDefault();
                            if (culture != null)
                            {
                                if (settingName.Value == "TVSupportedCulturesForVideo")
                                {
                                    bool lastnight = false;
                                    if (multiValue.Attribute("lastNightTVSupported") != null)
                                    {
                                        var lastnightSupport = multiValue.Attribute("lastNightTVSupported");
                                        // Convert.ToBoolean accepts only true or false, in any
                                        // case; other text throws and ends the whole parse in the
                                        // catch. An existing entry whose value lacks the attribute
                                        // has its last-night flag reset to false.
                                        lastnight = Convert.ToBoolean(lastnightSupport.Value);
                                    }

                                    culture.IsSupportingLastNightShow = lastnight;
                                    culture.IsSupportingTVStore = true;
                                }
                                else if (settingName.Value == "MovieSupportedCulturesForVideo")
                                    culture.IsSupportingMovieStore = true;
                            }
                            else
                            {
                                var data = new NameValuePair();
                                // Example: en-US gives Value and Name US, with CultureString
                                // en-US. A value without a hyphen is used whole.
                                data.Value = multiValue.Value.Split('-').Last();
                                data.Name = data.Value;
                                data.CultureString = multiValue.Value;

                                if (settingName.Value == "TVSupportedCulturesForVideo")
                                {
                                    bool lastnight = false;
                                    if (multiValue.Attribute("lastNightTVSupported") != null)
                                    {
                                        var lastnightSupport = multiValue.Attribute("lastNightTVSupported");
                                        lastnight = Convert.ToBoolean(lastnightSupport.Value);
                                    }

                                    data.IsSupportingLastNightShow = lastnight;
                                    data.IsSupportingTVStore = true;
                                }
                                else if (settingName.Value == "MovieSupportedCulturesForVideo")
                                    data.IsSupportingMovieStore = true;
                                // Added for any setting name, though only the two known names set
                                // support flags.
                                RegionList.Add(data);
                            }
                        }
                    }
                    // Reached only when no exception occurred above.
                    HasFetched = true;
                }

            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }
    }
}

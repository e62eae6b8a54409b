/*
 * Turns an autosuggest JSON response into a list of suggestion strings with duplicates removed,
 * then publishes that list to the main view model's shared StoreSearchSuggestions collection. Only
 * the first entry of "Results" is read, and the "Txt" value of each of its "Suggests" items
 * becomes one suggestion. The raw response is then passed on to the base SetResult, and any
 * exception goes to Unhandled instead of propagating.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    //{
//    "AS": {
//        "Results": [
//            {
//                "Text": D,
//                "Suggests": [
//                    {
//                        "Txt": "Date Night"
//                    },
//                    {
//                        "Txt": "Django"
//                    },
//                    {
//                        "Txt": "Django Unchained"
//                    },
//                    {
//                        "Txt": "Dark Knight Rises, The"
//                    },
//                    {
//                        "Txt": "Dick Tracy"
//                    },
//                    {
//                        "Txt": "Dickie Roberts: Former Child Star"
//                    },
//                    {
//                        "Txt": "Diner"
//                    },
//                    {
//                        "Txt": "Dinner with Schmucks"
//                    },
//                    {
//                        "Txt": "Django Unchained (Bonus Disc)"
//                    },
//                    {
//                        "Txt": "Dorm Daze"
//                    }
//                ]
//            }
//        ]
//    }
//}
    public class SuggestedSearchResult : ResultItem
    {
        private ObservableCollection<String> suggestions;
        /// <summary>
        /// Created on first read, so bindings get an empty collection instead of null; assigning a
        /// new collection raises a change notification.
        /// </summary>
        public ObservableCollection<String> Suggestions
        {
            get
            {
                if (suggestions == null)
                {
                    suggestions = new ObservableCollection<string>();
                }
                return suggestions;
            }
            set
            {
                suggestions = value;
                base.RaisePropertyChanged("Suggestions");
            }
        }

        public override void SetResult(string result)
        {
            try
            {
                JObject jResult = null;
                ObservableCollection<String> records = new ObservableCollection<string>();

                jResult = JObject.Parse(result);

                // When "Results" is absent, records stays empty, so the shared suggestion list is
                // still cleared below.
                if (jResult["AS"].SelectToken("Results") != null)
                {
                    var first = jResult["AS"].SelectToken("Results").FirstOrDefault();
                    // If there is no first result, or its "Suggests" is not an array, array is
                    // null and the loop runs over an empty JArray.
                    var array = (first == null ? null : first.SelectToken("Suggests")) as JArray;

                    foreach (var c in array ?? new JArray())
                    {
                        // Keeps the first occurrence and its order, so "Django", "Diner", "Django"
                        // yields "Django", "Diner".
                        if (!records.Contains(c.SelectToken("Txt").JsonValueToString()))
                            records.Add(c.SelectToken("Txt").JsonValueToString());
                    }
                }

                // The shared collection is cleared and refilled only inside this dispatcher
                // callback, which captures records.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
                {
                    MainViewModel.Instance.StoreSearchSuggestions.Clear();
                    foreach (var r in records)
                    {
                        MainViewModel.Instance.StoreSearchSuggestions.Add(r);
                    }
                }), "");

                // Runs right after the callback is queued, so it can finish before the suggestions
                // appear.
                base.SetResult(result);
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }
    }
}

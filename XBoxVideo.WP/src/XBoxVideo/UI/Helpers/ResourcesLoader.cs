using System.Globalization;
using System.Resources;
using System.Windows;

namespace XBoxVideo.UI.Helpers
{
    internal static class ResourcesLoader
    {
        /// <summary>
        /// Loads the strings from resource file (.resx) and adds it into ResourceDictionary's Merged Dictionaries collection
        /// </summary>
        /// <param name="manager">ResourceManager object which holds the list of strings</param>
        /// <param name="resourceDictionary">ResourceDictionary to which resources for the appropriate language has to be added</param>
        /// <param name="cultureInfo">Culture object for the language selected for rendering</param>
        public static void LoadResourcesToDictionary(ResourceManager manager, ResourceDictionary resourceDictionary,
                                                     CultureInfo cultureInfo)
        {
            // Each call appends another merged dictionary. Calling again for the same culture adds
            // a second copy instead of replacing the first.
            var merge = LoadResourceDictionaryFromManager(manager, cultureInfo);
            resourceDictionary.MergedDictionaries.Add(merge);
        }

        /// <summary>
        /// Load ResourceDictionary from the ResourceManager object
        /// </summary>
        /// <param name="manager">ResourceManager object which holds the list of strings</param>
        /// <param name="cultureInfo">Culture object for the language selected for rendering</param>
        /// <returns></returns>
        private static ResourceDictionary LoadResourceDictionaryFromManager(ResourceManager manager, CultureInfo cultureInfo)
        {
            var resourceDictionary = new ResourceDictionary();
            // Walk the culture and each parent up to the invariant culture. A key found in a more
            // specific culture is kept, and keys that exist only in a parent culture are added too.
            for (var culture = cultureInfo; ; culture = culture.Parent)
            {
                var resourceSet = manager.GetResourceSet(culture, true, false);
                if (resourceSet != null)
                {
                    foreach (System.Collections.DictionaryEntry entry in resourceSet)
                    {
                        // Values are added as stored, so a non-string resource goes in as its own object.
                        if (!resourceDictionary.Contains(entry.Key))
                            resourceDictionary.Add(entry.Key, entry.Value);
                    }
                }
                if (culture.Equals(CultureInfo.InvariantCulture))
                    break;
            }
            return resourceDictionary;
        }
    }
}

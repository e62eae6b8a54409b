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
            // With tryParents true this returns the set of the first culture up the parent chain
            // that has resources. Keys that exist only in a parent culture are not merged into it.
            var resourceSet = manager.GetResourceSet(cultureInfo, true, true);
            foreach (System.Collections.DictionaryEntry entry in resourceSet)
            {
                // Values are added as stored, so a non-string resource goes in as its own object.
                resourceDictionary.Add(entry.Key, entry.Value);
            }
            return resourceDictionary;
        }
    }
}

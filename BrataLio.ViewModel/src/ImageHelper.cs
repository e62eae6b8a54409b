using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Picks image addresses from a catalogue item's Images array (items with Url, Width, Height,
    /// Purpose). Movies want a 219x300 poster, everything else a 200x200 tile. Each returns null
    /// when nothing matches.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// The image of exactly the size the video type wants.
        /// </summary>
        public static string GetExactImageUrl(JArray images, Enum videoType)
        {
            int width = WidthFor(videoType);
            int height = HeightFor(videoType);
            if (images == null)
            {
                return null;
            }

            JToken image = images.FirstOrDefault(i => i.JsonValueToInt("Width") == width && i.JsonValueToInt("Height") == height);
            return image.JsonValueToString("Url");
        }

        /// <summary>
        /// The narrowest image at least as wide as the video type wants, in the same orientation.
        /// </summary>
        public static string GetAtleastWidthImageUrl(JArray images, Enum videoType)
        {
            int width = WidthFor(videoType);
            bool portrait = HeightFor(videoType) > width;
            if (images == null)
            {
                return null;
            }

            JToken image = images
                .Where(i => i.JsonValueToInt("Width") >= width && (i.JsonValueToInt("Height") > i.JsonValueToInt("Width")) == portrait)
                .OrderBy(i => i.JsonValueToInt("Width"))
                .FirstOrDefault();
            return image.JsonValueToString("Url");
        }

        /// <summary>
        /// The image whose Purpose is Background.
        /// </summary>
        public static string GetBackgroundImageUrl(JArray images)
        {
            if (images == null)
            {
                return null;
            }

            JToken image = images.FirstOrDefault(i => string.Equals(i.JsonValueToString("Purpose"), "Background", StringComparison.OrdinalIgnoreCase));
            return image.JsonValueToString("Url");
        }

        private static bool IsMovie(Enum videoType)
        {
            return videoType != null && videoType.ToString().IndexOf("Movie", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static int WidthFor(Enum videoType)
        {
            return IsMovie(videoType) ? 219 : 200;
        }

        private static int HeightFor(Enum videoType)
        {
            return IsMovie(videoType) ? 300 : 200;
        }
    }
}

namespace GamesHub.View
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Helpers for the images pages show.
    /// </summary>
    public static class ImageUtil
    {
        /// <summary>
        /// Releases the picture an image holds, so a page left behind does not keep it in memory.
        /// </summary>
        /// <param name="image">The image to empty.</param>
        public static void UnloadImage(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            image.Source = null;
        }
    }
}

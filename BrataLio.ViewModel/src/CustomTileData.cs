using System;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// The front and back images and titles of a tile a result pins to Start.
    /// </summary>
    public class CustomTileData
    {
        public Uri SmallBackgroundImage { get; set; }

        public Uri BackgroundImage { get; set; }

        public Uri WideBackgroundImage { get; set; }

        public Uri BackBackgroundImage { get; set; }

        public Uri WideBackBackgroundImage { get; set; }

        public string Title { get; set; }

        public string BackTitle { get; set; }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// A list of videos: the Collection of its result, under a header button (sort or filter).
    /// </summary>
    public class VideoListingControl : BaseUserControl
    {
        public VideoListingControl()
        {
            Button header = new Button();
            header.Click += (sender, e) =>
            {
                if (HeaderButtonClicked != null)
                {
                    HeaderButtonClicked(this, EventArgs.Empty);
                }
            };
            LongListSelector list = new LongListSelector { ListHeader = header };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Collection"));
            Content = list;
        }

        public event EventHandler HeaderButtonClicked;

        /// <summary>
        /// The list comes into sight: its videos' pictures are loaded.
        /// </summary>
        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            ResultItem result = DataContext as ResultItem;
            if (result != null)
            {
                result.LoadIsoImages();
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BrataLio.BaseUI;
using Microsoft.Phone.Controls;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// The videos on the phone (PersonalVideos of the collection), in a list whose items can be
    /// selected for deletion, under a sort button.
    /// </summary>
    public class PersonalVideosControl : BaseUserControl
    {
        public PersonalVideosControl()
        {
            Button header = new Button();
            header.SetBinding(ContentControl.ContentProperty, new Binding("PersonalVideos.Header"));
            header.Click += (sender, e) =>
            {
                if (HeaderButtonClicked != null)
                {
                    HeaderButtonClicked(this, EventArgs.Empty);
                }
            };
            VideoListSelector = new LongListMultiSelector { ListHeader = header, ItemTemplate = (DataTemplate)Application.Current.Resources["NameItemTemplate"] };
            VideoListSelector.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("PersonalVideos.Collection"));
            Content = VideoListSelector;
        }

        public event EventHandler HeaderButtonClicked;

        public LongListMultiSelector VideoListSelector { get; private set; }
    }
}

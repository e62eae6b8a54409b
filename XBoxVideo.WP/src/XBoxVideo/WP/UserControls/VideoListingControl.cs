using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// A list of videos: the Collection of its result, under a header button (sort or filter).
    /// A tapped video opens; the list's end asks for the next page.
    /// </summary>
    public class VideoListingControl : BaseUserControl
    {
        public VideoListingControl()
        {
            Button header = new Button();
            header.SetBinding(ContentControl.ContentProperty, new Binding("Header"));
            header.Click += (sender, e) =>
            {
                if (HeaderButtonClicked != null)
                {
                    HeaderButtonClicked(this, EventArgs.Empty);
                }
            };
            LongListSelector list = new LongListSelector { ListHeader = header, ItemTemplate = (DataTemplate)Application.Current.Resources["NameItemTemplate"] };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Collection"));
            list.SelectionChanged += (sender, e) =>
            {
                Video video = list.SelectedItem as Video;
                if (video != null)
                {
                    list.SelectedItem = null;
                    MainViewModel.Instance.OpenVideo(video);
                }
            };
            list.ItemRealized += List_ItemRealized;
            Content = list;
        }

        public event EventHandler HeaderButtonClicked;

        /// <summary>
        /// The list's last video comes into view: the request the list is the result of asks
        /// for its next page, while there is one.
        /// </summary>
        private void List_ItemRealized(object sender, ItemRealizationEventArgs e)
        {
            VideoCollection videos = DataContext as VideoCollection;
            if (videos == null || e.ItemKind != LongListSelectorItemKind.Item || e.Container.Content != videos.Collection.LastOrDefault())
            {
                return;
            }

            ServiceRequestBase request = MainViewModel.Instance.ServiceFactory.GetService(videos) as ServiceRequestBase;
            IPagingServiceRequest paging = request as IPagingServiceRequest;
            if (paging != null && paging.Offset < paging.AvailableRecordCount)
            {
                request.Execute(true);
            }
        }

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

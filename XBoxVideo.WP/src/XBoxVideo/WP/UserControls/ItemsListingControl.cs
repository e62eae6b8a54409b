using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.UserControls
{
    /// <summary>
    /// A list of genres or studios (the Collection of its result): choosing one makes it the
    /// store's selected genre or studio and raises ItemClicked.
    /// </summary>
    public class ItemsListingControl : BaseUserControl
    {
        private readonly ListBox list;

        public ItemsListingControl()
        {
            list = new ListBox { ItemTemplate = (DataTemplate)Application.Current.Resources["NameItemTemplate"] };
            list.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Collection"));
            list.SelectionChanged += List_SelectionChanged;
            Content = list;
        }

        public event EventHandler ItemClicked;

        /// <summary>
        /// The list comes into sight: it starts with nothing chosen.
        /// </summary>
        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            list.SelectedIndex = -1;
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (list.SelectedItem == null)
            {
                return;
            }

            Genre genre = list.SelectedItem as Genre;
            Studio studio = list.SelectedItem as Studio;
            if (genre != null && genre.Parent != null && genre.Parent.StoreViewModelParent != null)
            {
                genre.Parent.StoreViewModelParent.SelectedGenre = genre;
            }
            else if (studio != null && studio.Parent != null && studio.Parent.StoreViewModelParent != null)
            {
                studio.Parent.StoreViewModelParent.SelectedStudio = studio;
            }

            if (ItemClicked != null)
            {
                ItemClicked(this, EventArgs.Empty);
            }
        }
    }
}

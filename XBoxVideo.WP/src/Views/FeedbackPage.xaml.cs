/*
 * Runs a feedback form bound to the FeedbackViewModel found in its DataContext. It keeps a
 * 1024-character countdown in step with the comments box and copies the chosen category's text
 * into the view model. On submit it runs the view model's submit command, shows a thank-you toast
 * and goes back. Leaving for the toolkit's ListPicker page only marks the page as unloaded, so the
 * Loaded logic restores focus and the counter on return; leaving for anywhere else resets the
 * likes, category, comments and counter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Tasks;
using XBoxVideo.Resources;
using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;
using XBoxVideo.Views;
using BrataLio.BaseUI;
using BrataLio.ViewModel;

namespace XBoxVideo.WP.Views
{
    public partial class FeedbackPage : BaseUserControl
    {
        /// <summary>
        /// Taken from DataContext in Loaded and null before that, which is why the selection and
        /// navigation handlers check it first.
        /// </summary>
        FeedbackViewModel dataContext;
        /// <summary>
        /// Set when the comments box gets focus and cleared on submit; Loaded reads it to put focus
        /// back after returning to a preserved app instance.
        /// </summary>
        private bool isCommentsTextBoxFocussed;

        public FeedbackPage()
        {
            InitializeComponent();
            Loaded += FeedbackPage_Loaded;
        }

        private void FeedbackPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the busy state kept under the "Navigation" key once this page has loaded.
            MainViewModel.Instance.SetAppBusy("Navigation", false);
            dataContext = DataContext as FeedbackViewModel;
            if (MainViewModel.IsAppInstancePreserved)
            {
                if (isCommentsTextBoxFocussed)
                {
                    CommentsTextBox.Focus();
                }
                // Recomputed here because the box's text may have changed while the page was away,
                // e.g. 24 characters typed gives 1000 remaining.
                dataContext.CharactersRemaining = 1024 - CommentsTextBox.Text.Length;
            }
        }

        private void CommentsTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            dataContext.CharactersRemaining = 1024 - CommentsTextBox.Text.Length;
        }

        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            // The picker starts on the category the view model holds (Suggestion), as OnNavigatedFrom resets it.
            if (!isBack)
                CategoryListPicker.SelectedIndex = 6;
            base.OnResultUserControlLoaded(basePage, isBack);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs args, bool isBack)
        {
            if (args.Uri.OriginalString == "/Microsoft.Phone.Controls.Toolkit;component/ListPicker/ListPickerPage.xaml")
            {
                BasePage.IsLoaded = false;//to run the page loaded logic after comming back from the listpickerpage
            }
            else if (dataContext != null)//clean all inputs only when the page is navigated away from app, Not for ListPickerPage
            {
                dataContext.IsDisliked = false;
                dataContext.IsLiked = false;
                CategoryListPicker.SelectedIndex = 6;
                dataContext.Comments = string.Empty;
                dataContext.CharactersRemaining = 1024;
            }
            base.OnNavigatedFrom(args, isBack);
        }

        private void CategoryListPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (dataContext != null)
            {
                // The picker's items must be KeyValuePair<FeedbackCategory, string> or this cast
                // throws; only the string Value reaches the view model.
                dataContext.SelectedCategory = ((System.Collections.Generic.KeyValuePair<ViewModel.FeedbackCategory, string>)CategoryListPicker.SelectedItem).Value;
            }
        }

        private void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            isCommentsTextBoxFocussed = false;
            // Order: submit first, then the toast, then back navigation; the flag is cleared so a
            // later load does not refocus the box.
            dataContext.SubmitCommand.Execute(null);
            MessageHelper.ShowToastMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_FeedbackRegardsText"));
            UIHelper.HandleBackNavigation();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.HandleBackNavigation();
        }

        private void CommentsTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            isCommentsTextBoxFocussed = true;
        }

        private void ContentStackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Scrolling to the panel's full height keeps the bottom of the form in view as the
            // panel grows.
            ContentScrollViewer.ScrollToVerticalOffset(ContentStackPanel.ActualHeight);
        }
    }
}

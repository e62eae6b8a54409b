/*
 * Drives the message compose page. Text typed into the recipient and message boxes is pushed to
 * the SendMessageViewModel on every change, and app bar buttons send or cancel. Sending first
 * moves focus to the page, then calls the view model. Leaving the page plays the send visual
 * state. When the view model activates, the character count's visibility is synced from its
 * current value, and later IsCharacterCountVisible changes keep it in step.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GamesHub.Model;
using GamesHub.ViewModel;
using Microsoft.Phone.Tasks;
using Toolkit.Common;
using GamesHub.Resource;

namespace GamesHub.View
{
    public partial class SendMessagePage : PageBase
    {
        /// <summary>
        /// Visual state name, played with transitions when the page is left.
        /// </summary>
        private const string SendMessageVisualState = "SendMessageState";
        public SendMessagePage()
            : base(false, false)
        {
            this.InitializeComponent();
            this.SendMessageToText.Text = Resource.Resource.SendMessagePage_To;
            this.AddRecipientButton.Content = Resource.Resource.AppBar_AddIconText;
            this.NeedToSaveViewModel = true;
		}
		
		protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
		{
			SendMessageViewModel sendMessageViewModel;
			if ((sendMessageViewModel = viewModelDataContext as SendMessageViewModel) == null)
			{
				throw new ArgumentNullException("viewModelDataContext", "Must be not null and of the type " + typeof(SendMessageViewModel).Name);
			}
			// The bar is tied to IsUserInputAllowed, passed as both a property name and a getter
			// for it.
			GamesHubApplicationBar defaultApplicationBar = GamesHubApplicationBar.CreateDefaultAppBar(sendMessageViewModel, "IsUserInputAllowed", () => sendMessageViewModel.IsUserInputAllowed);
			defaultApplicationBar.AddIconButton("Send", "76x76_Send.png", Resource.Resource.AppBar_SendIconText, delegate()
			{
				// This goes through the page rather than the view model directly, so focus moves
				// before the send starts.
				this.PerformSendMessage(sendMessageViewModel);
			}, "IsSendable", () => sendMessageViewModel.IsSendable);
			defaultApplicationBar.AddIconButton("Cancel", "76x76_Close.png", Resource.Resource.AppBar_CancelIconText, delegate()
			{
				// Cancel is called on the type, not on the captured view model.
				SendMessageViewModel.Cancel();
			}, null, null);
			this.ApplicationBarContainer = defaultApplicationBar;
			this.AppBarSpacer.Height = defaultApplicationBar.CurrentAppBar.DefaultSize;
		}

        protected override void OnLeavingPage()
        {
            VisualStateManager.GoToState(this, SendMessageVisualState, true);
        }

		protected override void OnViewmodelBaseActivated()
		{
			this.Avatar.ViewModelReady = true;
			// A page made anew over a view model that has loaded (switched back to after a
			// tombstone) gets no change for what it already holds, so it shows it now.
			this.ViewModel_PropertyChanged(this.DataContext, new System.ComponentModel.PropertyChangedEventArgs("IsCharacterCountVisible"));
		}

        /// <summary>
        /// Shows the character count only while the view model says so, near the length limit.
        /// </summary>
        protected override void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.ViewModel_PropertyChanged(sender, e);

            SendMessageViewModel viewModel = sender as SendMessageViewModel;
            // Only an ordinal match on this one property name is handled here; any other change
            // goes through base handling alone.
            if (e != null && viewModel != null && string.Equals(e.PropertyName, "IsCharacterCountVisible", StringComparison.Ordinal))
            {
                this.CharacterCountText.Visibility = viewModel.IsCharacterCountVisible ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        
        private void MessageTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushes the text into the bound source on each keystroke, instead of waiting for the
            // box to lose focus.
            this.MessageTextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // Scrolling to ScrollableHeight keeps the newest line in view as the message grows.
            this.MessageTextScrollViewer.ScrollToVerticalOffset(this.MessageTextScrollViewer.ScrollableHeight);
        }

        private void RecipientNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.RecipientNameTextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void PerformSendMessage(SendMessageViewModel viewModel)
        {
            this.Focus();
            viewModel.PerformSendMessage();
			
        }
	}
}

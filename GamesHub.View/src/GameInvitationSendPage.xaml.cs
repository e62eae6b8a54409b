/*
 * Code-behind for the page that sends a game invitation. On a new navigation it recovers its data
 * context for GameInvitationSendPageViewModel before the base page handles the navigation. The bar
 * as a whole is given IsUserInputAllowed, and its Invite button is given IsSendable. Sending first
 * moves focus to the page, and the recipient box pushes its text to the view model on every
 * change.
 */
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Toolkit.Performance;
using GamesHub.ViewModel;
using GamesHub.Resource;

namespace GamesHub.View
{
    public partial class GameInvitationSendPage : PageBase
    {
        public GameInvitationSendPage()
            : base(false, false)
        {
            InitializeComponent();
            this.SendMessageToText.Text = Resource.Resource.SendMessagePage_To;
            this.PlusIcon.Text = Resource.Resource.AppBar_AddIconText;
            this.NeedToSaveViewModel = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Only NavigationMode.New triggers the recovery, so a back navigation to this page
            // skips it. The call is made before base.OnNavigatedTo runs.
            if (e != null && e.NavigationMode == NavigationMode.New)
            {
                RecoverMappedUriDataContext(typeof(GameInvitationSendPageViewModel));
            }

            base.OnNavigatedTo(e);
        }

        protected override void SetUpApplicationBar(Toolkit.Common.ViewModelBase viewModelDataContext)
        {
            // This page, unlike the other pages here, runs the base set-up before building its own
            // bar.
            base.SetUpApplicationBar(viewModelDataContext);

            GameInvitationSendPageViewModel viewModel = viewModelDataContext as GameInvitationSendPageViewModel;
            if (viewModel != null)
            {
                var container = GamesHubApplicationBar.CreateDefaultAppBar(viewModel, "IsUserInputAllowed", () => viewModel.IsUserInputAllowed);
                container.AddIconButton("Invite", "76x76_Send.png", Resource.Resource.AppBar_SendIconText, () => PerformSendInvite(viewModel), "IsSendable", () => viewModel.IsSendable);
                container.AddIconButton("Cancel", "76x76_Close.png", Resource.Resource.AppBar_CancelIconText, () => GameInvitationSendPageViewModel.LeavePage());
                
                this.ApplicationBarContainer = container;
                
                this.AppBarSpacer.Height = container.CurrentAppBar.DefaultSize;
            }
            else
            {
                throw new ArgumentNullException("viewModelDataContext", "Must be not null and of the type GameInvitationSendPageViewModel");
            }
        }

        protected override void OnViewmodelBaseActivated()
        {
            Avatar.ViewModelReady = true;
        }
        
        private void PerformSendInvite(GameInvitationSendPageViewModel viewModel)
        {
            // We focus on the page so that no text box is focused anymore
            Focus();
            viewModel.SendInvite();
        }

        private void RecipientNameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps the recipient name in the view model as it is typed. If Text is not bound,
            // GetBindingExpression returns null and this line throws.
            RecipientNameTextBox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}

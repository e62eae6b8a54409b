/*
 * Builds the message detail page. It sets the localized title and asks for its view model to be
 * saved. SetUpApplicationBar builds an app bar whose reply, delete and block actions call into the
 * MessageDetailViewModel, and gives a spacer the bar's height so content clears it. The avatar is
 * flagged ready once the view model activates, and loading plays the enter state.
 */
using System;
using System.Windows;
using GamesHub.Resource;
using GamesHub.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Toolkit.Common;

namespace GamesHub.View
{
	public partial class MessageDetailPage : PageBase
    {
        public MessageDetailPage() : base(false, false)
        {
            this.InitializeComponent();
            this.MessageDetailPageTitle.Text = Resource.Resource.MessageDetailPage_MessageTitle;
            this.NeedToSaveViewModel = true;
		}

		protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
		{
			MessageDetailViewModel viewModel;
			// The as cast yields null both for a null argument and for another view model type, so
			// either case throws here.
			if ((viewModel = viewModelDataContext as MessageDetailViewModel) == null)
			{
				throw new ArgumentNullException("viewModelDataContext", "Must not be null and of the type " + typeof(MessageDetailViewModel).Name);
			}
			GamesHubApplicationBar defaultApplicationBar = GamesHubApplicationBar.CreateDefaultAppBar(viewModel, null, null);
			defaultApplicationBar.AddIconButton("Reply", "76x76_Reply.png", Resource.Resource.AppBar_ReplyIconText, delegate()
			{
				viewModel.ReplyToMessage();
			}, null, null);
			defaultApplicationBar.AddIconButton("Delete", "76x76_Delete.png", Resource.Resource.AppBar_DeleteIconText, delegate()
			{
				viewModel.DeleteMessage();
			}, "DeleteEnabled", () => viewModel.DeleteEnabled);
			// This is read once while the bar is built, so messages the user sent get no block
			// item.
			if (!viewModel.SenderIsSelf)
			{
				defaultApplicationBar.AddMenuItem("Block", Resource.Resource.AppBar_BlockMenuItem, delegate()
				{
					viewModel.BlockSender();
				}, null, null);
			}
			this.ApplicationBarContainer = defaultApplicationBar;
			// The spacer takes the bar's default size so the page content ends above the bar.
			this.AppBarSpacer.Height = defaultApplicationBar.CurrentAppBar.DefaultSize;
		}

		protected override void OnViewmodelBaseActivated()
		{
			this.Avatar.ViewModelReady = true;
		}

        private void PageBase_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            VisualStateManager.GoToState(this, PageEnterState.Name, false);
        }
    }
}

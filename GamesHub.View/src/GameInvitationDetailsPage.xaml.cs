/*
 * Code-behind for a page showing a received game invitation. Once the view model is active the
 * avatar is marked ready. The app bar offers Play and Not now buttons plus Delete, See profile and
 * Game details menu items, and each of them makes one call on the view model.
 */
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

using Toolkit.Performance;
using GamesHub.ViewModel;
using GamesHub.Resource;

namespace GamesHub.View
{
    public partial class GameInvitationDetailsPage : PageBase
    {
        public GameInvitationDetailsPage()
            : base(false, false)
        {
            InitializeComponent();
            this.NeedToSaveViewModel = true;
        }

        protected override void OnViewmodelBaseActivated()
        {
            Avatar.ViewModelReady = true;
        }

        protected override void SetUpApplicationBar(Toolkit.Common.ViewModelBase viewModelDataContext)
        {
            GameInvitationDetailsPageViewModel viewModel = viewModelDataContext as GameInvitationDetailsPageViewModel;

            if (viewModel != null)
            {
                // Unlike the send page, this default bar is given no enabling property, and none
                // of its buttons have one either.
                var container = GamesHubApplicationBar.CreateDefaultAppBar(viewModel);
                container.AddIconButton("Play", "76x76_Play.png", Resource.Resource.AppBar_PlayIconText, () => viewModel.PlayGame());
                // LeavePage is static on the view model type, so Not now calls it on the type and
                // not on the instance.
                container.AddIconButton("NotNow", "76x76_Close.png", Resource.Resource.AppBar_NotNowIconText, () => GameInvitationDetailsPageViewModel.LeavePage());
                container.AddMenuItem("Delete", Resource.Resource.AppBar_DeleteMenuItem, () => viewModel.DeleteInvitation());
                container.AddMenuItem("SeeProfile", Resource.Resource.AppBar_SeeProfileMenuItem, () => viewModel.LaunchYouProfile());
                container.AddMenuItem("GameDetails", Resource.Resource.AppBar_GameDetailsMenuItem, () => viewModel.LaunchGameDetails());
                                
                this.ApplicationBarContainer = container;
                
                this.AppBarSpacer.Height = container.CurrentAppBar.DefaultSize;
            }
            else
            {
                // A null argument and a view model of another type both throw here.
                throw new ArgumentNullException("viewModelDataContext", "Must not be null and of the type GameInvitationDetailsPageViewModel");
            }
        }
    }
}

namespace GamesHub.ViewModel
{
    using System;
    using Contracts;
    using Model;
    using Resource;
    using Toolkit.Common;

    /// <summary>
    /// View model that loads a gamer's profile and navigates to the matching profile page.
    /// </summary>
    public class ProfileLoadPageViewModel : ViewModelBase
    {
        private const string ComponentName = "ProfileLoadPageViewModel";

        private string gamerTag;

        /// <summary>
        /// Initializes a new instance of the ProfileLoadPageViewModel class.
        /// </summary>
        /// <param name="gamerTag">Contains the friend's gamertag</param>
        public ProfileLoadPageViewModel(string gamerTag)
            : base(false)
        {
            // Whitespace-only tags are rejected too, though the exception type reports them as
            // null, so a blank tag never reaches the profile comparison in Activate.
            if (string.IsNullOrWhiteSpace(gamerTag))
            {
                throw new ArgumentNullException("gamerTag");
            }

            this.gamerTag = gamerTag;
        }

        /// <summary>
        /// Shows a wait overlay, refreshes the current gamer and navigates to the requested profile.
        /// </summary>
        public override async void Activate()
        {
            base.Activate();

            // The blocking wait stays up until DeActivate hides it, so every exit path of
            // Activate, including the signed-out one, relies on the page being deactivated.
            this.Container().UIInterruptService().ShowBlockingWait(Resource.GameInvitationPage_UpdatingOverlay, 0);

            // Waits for foundation startup before touching the token manager or the current gamer,
            // which may not be ready yet on a cold launch from a notification.
            await this.Container().InitializationManager().GameFoundationReady;

            // When no account is signed in nothing navigates, and the overlay remains until the
            // page is left some other way.
            if (this.Container().TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                try
                {
                    // A failed refresh is swallowed so navigation still happens using whatever
                    // gamer data is already cached.
                    await this.Container().CurrentGamer().RefreshGamer();
                }
                catch (Exception)
                {
                    // error occurs when processing push notifications.  possible Microsoft bug
                    // therefore, we do the refresh and catch up here (95% vs 5%)
                }

                string currentGamerGamerTag = this.Container().CurrentGamer().Gamer.GamerTag;

                // With no known current gamer there is no way to choose between the two profile
                // pages, so the navigation stack is unwound instead.
                if (string.IsNullOrWhiteSpace(currentGamerGamerTag))
                {
                    this.Container().Conductor().UnwindNavigationStack(false);
                }
                else if (string.Equals(currentGamerGamerTag, this.gamerTag, StringComparison.OrdinalIgnoreCase))
                {
                    this.Container().Conductor().NavigateToProfile();
                }
                else
                {
                    this.Container().Conductor().NavigateToYouProfilePage(this.gamerTag);
                }
            }
        }

        /// <summary>
        /// Called when the page is deactivated; hides the blocking wait.
        /// </summary>
        public override void DeActivate()
        {
            this.Container().UIInterruptService().HideBlockingWait();
            base.DeActivate();
        }
    }
}

/*
 * Wraps one invitation notification and turns it into values a page can show: the invitation's
 * last image URL and a localized message naming the game. It also sends user actions to shared
 * services from Container.Instance: the helper opens game details, deletes the invitation or opens
 * the sender's profile, the launcher starts the game session, and the conductor goes back.
 * SetupAvatar fetches the sender's avatar data by gamer tag. It then either loads that data into
 * the given scene or sets HasNoAvatar so the view can react.
 */
namespace GamesHub.ViewModel
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    // <summary>
    // This is the viewmodel for viewing a game invitation 
    // </summary>
    [DataContract(Namespace = "")]
    public class GameInvitationDetailsPageViewModel : ViewModelBase, IAvatarController
    {
        private const string ComponentName = "GameInvitationDetailsPageViewModel";
        private const int DesiredImageSize = 99;

        private GamesHub.Contracts.InvitationNotification invitationNotification;
        private ICommand navigateToProfile;

        private bool hasNoAvatar;
        
        // <summary>
        // public constructor for GameInvitationDetailsPageViewModel.
        // </summary>
        // <param name="invitation">The invitation for this page</param>
        public GameInvitationDetailsPageViewModel(GamesHub.Contracts.InvitationNotification invitation) : base(false)
        {
            // Rejected up front because every getter and action below dereferences
            // InvitationNotification without a null check.
            if (invitation == null)
            {
                throw new ArgumentNullException("invitation");
            }

            this.InvitationNotification = invitation;
        }

        // <summary>
        // Gets the invitation for the page
        // </summary>
        [DataMember]
        public GamesHub.Contracts.InvitationNotification InvitationNotification
        {
            get
            {
                return this.invitationNotification;
            }

            set
            {
                this.SetPropertyValue(ref this.invitationNotification, value, "InvitationNotification");
            }
        }

        // <summary>
        // Gets the main image of the message, if any.
        // </summary>
        public string InviteImageUrl
        {
            get
            {

                // Picks the last image, not the first: with three images this returns
                // Images[2].ImageUrl. A null or empty list gives null.
                if (this.InvitationNotification.Images != null && this.InvitationNotification.Images.Count > 0) return this.InvitationNotification.Images[this.InvitationNotification.Images.Count - 1].ImageUrl;

                return null;
            }
        }


        // <summary>
        // Gets the message body of the message.
        // </summary>
        public string InviteMessageBody
        {
            get
            {
                // The game's display name is substituted into the localized format string using
                // the current UI culture rather than the current culture.
                return string.Format(CultureInfo.CurrentUICulture, Resource.GameInvitationPage_MessageBody, this.InvitationNotification.GameDisplayName);
            }
        }

        public ICommand NavigateToProfile
        {
            get
            {
                // The command is built lazily on first access and cached, so every binding gets
                // the same instance. The null second argument supplies no can-execute predicate.
                if (this.navigateToProfile == null)
                {
                    this.navigateToProfile = new DelegateCommand(
                        p => { this.LaunchYouProfile(); }, null);
                }

                return this.navigateToProfile;
            }
        }
        
        public bool HasNoAvatar
        {
            get
            {
                return this.hasNoAvatar;
            }

            set
            {
                this.SetPropertyValue(ref this.hasNoAvatar, value, "HasNoAvatar");
            }
        }
        
        // <summary>
        // Leave the page
        // <summary>
        public static void LeavePage()
        {
            // Static, because it uses no instance state and only pops navigation through the
            // shared conductor.
            Container.Instance.Conductor().GoBack();
        }

        // <summary>
        // Launch the game details page from the InvitationNotification
        // <summary>
        public void LaunchGameDetails()
        {
            GameInvitationHelper.LaunchGameDetails(this.InvitationNotification.GameId);
        }
        
        // <summary>
        // Launch the game from the invitation
        // <summary>
        public async void PlayGame()
        {
            // Because the method is async void, callers cannot await the launch or observe its
            // exceptions.
            await Container.Instance.Launcher().LaunchAppWithSessionId(InvitationNotification.GameId, InvitationNotification.SessionId);
        }
        
        // <summary>
        // Delete the invitation
        // <summary>
        public void DeleteInvitation()
        {
            // Going back is passed as a callback, so the page closes only when the helper invokes
            // it after handling the deletion.
            GameInvitationHelper.DeleteInvitation(
                this.InvitationNotification.Id,
                () => Container.Instance.Conductor().GoBack());
        }

        // <summary>
        // Launch the sender's profile page
        // <summary>
        public void LaunchYouProfile()
        {
            // The sender's gamer tag is the key used to locate the profile page.
            GameInvitationHelper.NavigateToProfilePage(this.InvitationNotification.From.GamerTag);
        }

        // <summary>
        // Sets up the Avatar Scene
        // </summary>
        public async void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            // The scene argument is checked first. A missing sender or blank gamer tag then
            // returns quietly and leaves HasNoAvatar false.
            if (avatarSceneSource == null)
            {
                throw new ArgumentNullException("avatarSceneSource");
            }

            if (this.InvitationNotification.From == null)
            {
                return;
            }

            string gamerTag = this.InvitationNotification.From.GamerTag;

            if (string.IsNullOrWhiteSpace(gamerTag))
            {
                return;
            }

            // Any exception from fetching or loading is swallowed, so an avatar failure neither
            // surfaces nor sets HasNoAvatar.
            try
            {
                var avatarManifestManager = Container.Instance.ModelManagerService().AvatarManifestManager;
                // A null result means the sender has no avatar data, which is distinct from a
                // failure.
                var avatarData = await avatarManifestManager.GetCurrentBinaryData(gamerTag, false, avatarSceneSource);
                if (avatarData == null)
                {
                    this.HasNoAvatar = true;
                }
                else
                {
                    avatarSceneSource.LoadMessageDetailsScene(avatarData);
                }
            }
            catch (Exception)
            {
                // Fail silently
            }
        }
        
        public void CleanupAvatar() 
        {
        }
    }
}

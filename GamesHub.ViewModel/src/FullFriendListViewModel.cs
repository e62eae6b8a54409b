using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHub.Resource;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// Full friend list VM.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FullFriendListViewModel : GamesHubViewModelBase
    {
        #region Constants and Fields

        /// <summary>
        /// Component name.
        /// </summary>
        private const string ComponentName = "FullFriendListViewModel";

        /// <summary>
        /// Command when navigating to friend's profile page.
        /// </summary>
        private ICommand navigateToFriendProfile;

        /// <summary>
        /// Our offline friend's profile list.
        /// </summary>
        private List<ExtendedFriend> offlineFriendProfiles;

        /// <summary>
        /// Our online friend's profile list.
        /// </summary>
        private List<ExtendedFriend> onlineFriendProfiles;

        /// <summary>
        /// Our pending friend's profile list.
        /// </summary>
        private List<ExtendedFriend> pendingFriendProfiles;

        /// <summary>
        /// The list of users who've requested our friendship.
        /// </summary>
        private List<ExtendedFriend> requestedFriendProfiles;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FullFriendListViewModel"/> class.
        /// </summary>
        public FullFriendListViewModel()
            : base(false)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Friend profile command property.
        /// </summary>
        public ICommand NavigateToFriendProfile
        {
            get
            {
                if (this.navigateToFriendProfile == null)
                {
                    // The command is created on first use and then reused, so every binding shares
                    // the same instance.
                    this.navigateToFriendProfile = new DelegateCommand(
                        p => LaunchFriendProfile(p as ProfileEx), null);
                }

                return this.navigateToFriendProfile;
            }
        }

        /// <summary>
        /// Gets the count of offline friends.
        /// </summary>
        public int CountOfOfflineFriendProfiles
        {
            get
            {
                // A list that has not been populated yet counts as zero so the view can bind
                // before the first load.
                return this.OfflineFriendProfiles != null ? this.OfflineFriendProfiles.Count : 0;
            }
        }

        /// <summary>
        /// Gets the count of online friends.
        /// </summary>
        public int CountOfOnlineFriendProfiles
        {
            get
            {
                return this.OnlineFriendProfiles != null ? this.OnlineFriendProfiles.Count : 0;
            }
        }

        /// <summary>
        /// Gets the count of pending friends.
        /// </summary>
        public int CountOfPendingFriendProfiles
        {
            get
            {
                return this.PendingFriendProfiles != null ? this.PendingFriendProfiles.Count : 0;
            }
        }

        /// <summary>
        /// Gets the count of friends that requested friendship.
        /// </summary>
        public int CountOfRequestedFriendProfiles
        {
            get
            {
                return this.RequestedFriendProfiles != null ? this.RequestedFriendProfiles.Count : 0;
            }
        }

        /// <summary>
        /// Our offline friend's profile list property.
        /// </summary>
        public List<ExtendedFriend> OfflineFriendProfiles
        {
            get
            {
                return this.offlineFriendProfiles;
            }

            set
            {
                // The count is derived from this list, so its change is raised here; assigning a
                // new list is the only way the count updates, because edits made inside the list
                // raise nothing.
                this.SetPropertyValue(ref this.offlineFriendProfiles, value, "OfflineFriendProfiles");

                this.NotifyPropertyChanged("CountOfOfflineFriendProfiles");
            }
        }

        /// <summary>
        /// Our online friend's profile list property.
        /// </summary>
        public List<ExtendedFriend> OnlineFriendProfiles
        {
            get
            {
                return this.onlineFriendProfiles;
            }

            set
            {
                this.SetPropertyValue(ref this.onlineFriendProfiles, value, "OnlineFriendProfiles");

                this.NotifyPropertyChanged("CountOfOnlineFriendProfiles");
            }
        }

        /// <summary>
        /// Our pending friend's profile list property.
        /// </summary>
        public List<ExtendedFriend> PendingFriendProfiles
        {
            get
            {
                return this.pendingFriendProfiles;
            }

            set
            {
                this.SetPropertyValue(ref this.pendingFriendProfiles, value, "PendingFriendProfiles");

                this.NotifyPropertyChanged("CountOfPendingFriendProfiles");
            }
        }

        /// <summary>
        /// The list of users who've requested our friendship property.
        /// </summary>
        public List<ExtendedFriend> RequestedFriendProfiles
        {
            get
            {
                return this.requestedFriendProfiles;
            }

            set
            {
                this.SetPropertyValue(ref this.requestedFriendProfiles, value, "RequestedFriendProfiles");

                this.NotifyPropertyChanged("CountOfRequestedFriendProfiles");
            }
        }

        /// <summary>
        /// Gets a value indicating whether to use latest data to populate VM without checking data's timestamp.
        /// </summary>
        protected override bool AlwaysPopulateFromCurrentData
        {
            get
            {
                // Returning true makes the base populate from current data without checking its
                // timestamp.
                return true;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Navigates to the find-a-friend page.
        /// </summary>
        public static void LaunchFindAFriend()
        {
            Container.Instance.Conductor().NavigateToFindAFriend();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to pull VM data from a data source.
        /// </summary>
        /// <returns>
        /// Returns if the data is successfully fetched or not.
        /// </returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            // The model manager is looked up on every call rather than cached, so each populate
            // reads whatever manager the container holds at that moment.
            var model = Container.Instance.ModelManagerService().FullFriendListManager;

            // Get our data.
            var data = await model.GetCurrentData();

            // Make sure that we have data...
            if (data != null)
            {
                // Fresh lists are built and only assigned at the end, so bound views never see a
                // half-filled group while the loop runs.
                var offlineFriends = new List<ExtendedFriend>();
                var onlineFriends = new List<ExtendedFriend>();
                var pendingFriends = new List<ExtendedFriend>();
                var requestedFriends = new List<ExtendedFriend>();

                // Loop thorough them and create our extended friends.
                foreach (var friend in data)
                {
                    var newFriend = new ExtendedFriend(friend);

                    // Friends without a profile are dropped from every group, which also keeps the
                    // gamer tag sort below from reading a null profile.
                    if (newFriend.ProfileEx != null)
                    {
                        // Only confirmed friends are split by presence; any state other than the
                        // three handled here is left out of all four lists.
                        if (newFriend.FriendStateVal == FriendState.Confirmed)
                        {
                            // Missing presence information counts as offline, so a confirmed
                            // friend with no presence data still appears in the offline group.
                            if (newFriend.ProfileEx.PresenceInfo == null ||
                                newFriend.ProfileEx.PresenceInfo.PresenceState == PresenceState.Offline)
                            {
                                offlineFriends.Add(newFriend);
                            }
                            else
                            {
                                onlineFriends.Add(newFriend);
                            }
                        }
                        else if (newFriend.FriendStateVal == FriendState.PendingSend)
                        {
                            pendingFriends.Add(newFriend);
                        }
                        else if (newFriend.FriendStateVal == FriendState.PendingReceive)
                        {
                            requestedFriends.Add(newFriend);
                        }
                    }
                }

                // Sort alphabetically by gamer tag.
                offlineFriends.Sort((friend1, friend2) => string.Compare(
                    friend1.ProfileEx.GamerTag, friend2.ProfileEx.GamerTag));
                // Each group is sorted on its own with string.Compare, which uses the current
                // culture; a null gamer tag sorts before any other tag.
                onlineFriends.Sort((friend1, friend2) => string.Compare(
                    friend1.ProfileEx.GamerTag, friend2.ProfileEx.GamerTag));
                pendingFriends.Sort((friend1, friend2) => string.Compare(
                    friend1.ProfileEx.GamerTag, friend2.ProfileEx.GamerTag));
                requestedFriends.Sort((friend1, friend2) => string.Compare(
                    friend1.ProfileEx.GamerTag, friend2.ProfileEx.GamerTag));

                // Finally assign our lists to our VM.
                this.OfflineFriendProfiles = offlineFriends;
                // Each setter also raises the matching count change, so the counts shown on screen
                // follow these assignments.
                this.OnlineFriendProfiles = onlineFriends;
                this.PendingFriendProfiles = pendingFriends;
                this.RequestedFriendProfiles = requestedFriends;

                // An empty list is a list of no friends and empties the four lists; only when the
                // source returns null do the previous lists stay in place and false is returned.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method to refresh our VM data.
        /// </summary>
        /// <param name="forceRefresh">
        /// A value indicating whether to retrieve latest data from source or not.
        /// </param>
        /// <returns>
        /// Returns a bool indicating if VM data is updated or not.
        /// </returns>
        protected override Task<bool> Refresh(bool forceRefresh)
        {
            var model = Container.Instance.ModelManagerService().FullFriendListManager;

            return model.RefreshData(forceRefresh);
        }

        /// <summary>
        /// Navigate to Friend profile.
        /// </summary>
        /// <param name="profile">
        /// The user's profile.
        /// </param>
        private static void LaunchFriendProfile(ProfileEx profile)
        {
            // A null parameter, or one that is not a ProfileEx, does nothing.
            if (profile != null)
            {
                // Only the gamer tag is passed on, so the profile page has to load the rest of the
                // profile itself.
                Container.Instance.Conductor().NavigateToYouProfilePage(profile.GamerTag);
            }
        }

        #endregion
    }
}

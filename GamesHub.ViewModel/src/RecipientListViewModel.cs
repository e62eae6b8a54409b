namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Toolkit.Common;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serialized with an empty namespace; only the pending and requested lists are data members,
    /// so Friends and the callback are rebuilt after a tombstone.
    /// </summary>
    [DataContract(Namespace = "")]
    public class RecipientListViewModel : GamesHubViewModelBase
    {
        /// <summary>
        /// The command delegator for SelectRecipient.
        /// </summary>
        private ICommand selectRecipient;

        /// <summary>
        /// Callback for indicating new recipient has been selected
        /// </summary>
        private Action<string> newRecipientCallBack;
        
        /// <summary>
        /// Stores the friend list to display in the picker
        /// </summary>
        private List<ProfileEx> friends;

        /// <summary>
        /// Stores the remote friend requests that need to be approved.
        /// </summary>
        private List<ProfileEx> pendingFriendships;

        /// <summary>
        /// Stores the remote friend requests that are still waiting for approval.
        /// </summary>
        private List<ProfileEx> requestedFriendships;

        /// <summary>
        /// Initializes a new instance of the RecipientListViewModel class.
        /// </summary>
        public RecipientListViewModel()
            : base(checkNetworkAvailability: false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RecipientListViewModel class.
        /// </summary>
        /// <param name="newRecipientCallBack">Callback for indicating new recipient has been selected</param>
        public RecipientListViewModel(Action<string> newRecipientCallBack)
            : base(checkNetworkAvailability: false)
        {
            // Only this constructor takes a callback; with the parameterless one, the callback
            // stays null.
            if(newRecipientCallBack == null)
            {
                throw new ArgumentNullException("newRecipientCallBack");
            }

            this.newRecipientCallBack = newRecipientCallBack;
        }

        /// <summary>
        /// Gets the current gamer.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data Binding")]
        public XboxLiveGamer CurrentGamer
        {
            get
            {
                return Container.Instance.CurrentGamer().Gamer;
            }
        }

        /// <summary>
        /// Gets the command for select recipient.
        /// </summary>
        public ICommand SelectRecipient
        {
            get
            {
                if (this.selectRecipient == null)
                {
                    this.selectRecipient = new DelegateCommand(
                        (object gamer) =>
                        {
                            // The command parameter must be a ProfileEx, or the cast throws; a
                            // null parameter is ignored downstream.
                            this.PerformSelectRecipient((ProfileEx)gamer);
                        });
                }

                return this.selectRecipient;
            }
        }

        /// <summary>
        /// Gets the count of remote friend requests waiting for approval.
        /// </summary>
        public int CountOfPendingFriendships
        {
            get
            {
                if (this.PendingFriendships == null)
                {
                    return 0;
                }
                else
                {
                    return this.PendingFriendships.Count;
                }
            }
        }

        /// <summary>
        /// Gets the count of remote friend requests sent but not approved.
        /// </summary>
        public int CountOfRequestedFriendships
        {
            get
            {
                if (this.RequestedFriendships == null)
                {
                    return 0;
                }
                else
                {
                    return this.RequestedFriendships.Count;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value for the friend list
        /// </summary>
        public List<ProfileEx> Friends
        {
            get
            {
                return this.friends;
            }

            set
            {
                this.SetPropertyValue(ref this.friends, value, "Friends");
            }
        }

        /// <summary>
        /// Gets or sets the value for displaying current pending friend ships
        /// </summary>
        [DataMember]
        public List<ProfileEx> PendingFriendships
        {
            get
            {
                return this.pendingFriendships;
            }

            set
            {
                this.SetPropertyValue(ref this.pendingFriendships, value, "PendingFriendships");
                // The count property is computed, so its change is raised by hand whenever the
                // list is replaced.
                this.NotifyPropertyChanged("CountOfPendingFriendships");
            }
        }

        /// <summary>
        /// Gets or sets the value for displaying current requested friend ships
        /// </summary>
        [DataMember]
        public List<ProfileEx> RequestedFriendships
        {
            get
            {
                return this.requestedFriendships;
            }

            set
            {
                this.SetPropertyValue(ref this.requestedFriendships, value, "RequestedFriendships");
                this.NotifyPropertyChanged("CountOfRequestedFriendships");
            }
        }

        /// <summary>
        /// Refresh the state after deserializing from the tombstone.
        /// </summary>
        /// <returns>
        /// Returns task to be awaited
        /// </returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            FullFriendListManager fullFriendListManager = Container.Instance.ModelManagerService().FullFriendListManager;
            // Fetched before the gamer check so the request lists can be built even when the gamer
            // is not loaded.
            XmlSerializableList<Friend> friendListPopulated = await fullFriendListManager.GetCurrentData();

            //
            // Friend list
            //
            bool currentGamerLoaded = await Container.Instance.CurrentGamer().IsGamerLoaded;
            
            if (currentGamerLoaded)
            {
                List<ProfileEx> friendProfiles = Container.Instance.CurrentGamer().Gamer.FriendProfiles;
                // An empty or missing list leaves Friends at its previous value instead of
                // clearing it.
                if (friendProfiles != null && friendProfiles.Count > 0)
                {
                    // Sorts the gamer's own list in place, so the shared FriendProfiles stays in
                    // gamer-tag order too.
                    friendProfiles.Sort((profile1, profile2) => string.Compare(profile1.GamerTag, profile2.GamerTag, StringComparison.OrdinalIgnoreCase));
                    this.Friends = friendProfiles;
                }
            }

            //
            // Pending or requested friendships
            //
            if (friendListPopulated != null)
            {
                List<ProfileEx> pendingFriendShips = new List<ProfileEx>();
                List<ProfileEx> requestedFriendShips = new List<ProfileEx>();

                foreach (Friend friend in friendListPopulated)
                {
                    // Entries without a profile cannot be shown or selected, so they are skipped.
                    if (friend.ProfileEx == null)
                    {
                        continue;
                    }

                    // States other than these two, such as accepted friends, go into neither list.
                    switch (friend.FriendStateVal)
                    {
                        case FriendState.Requested: // friend state is "requested" only when other sides hasn't responded
                            requestedFriendShips.Add(friend.ProfileEx);
                            break;
                        case FriendState.PendingMyResponse:
                            pendingFriendShips.Add(friend.ProfileEx);
                            break;
                    }
                }

                // Assigned before sorting, so the notifications for these lists and their counts
                // fire first; sorting in place afterwards raises nothing.
                this.PendingFriendships = pendingFriendShips;
                this.RequestedFriendships = requestedFriendShips;
                this.PendingFriendships.Sort((profile1, profile2) => string.Compare(profile1.GamerTag, profile2.GamerTag, StringComparison.OrdinalIgnoreCase));
                this.RequestedFriendships.Sort((profile1, profile2) => string.Compare(profile1.GamerTag, profile2.GamerTag, StringComparison.OrdinalIgnoreCase));
                // The result depends only on the friend list being present, not on whether the
                // gamer was loaded.
                return true;
            }
            else
            {
                // With no friend list, the request lists keep their previous or deserialized
                // values.
                return false;
            }
        }

        /// <summary>
        /// Refreshes the state of the view model
        /// </summary>
        /// <param name="forceRefresh">
        /// indicates if an update always
        /// </param>
        /// <returns>
        /// Returns the task for async operation
        /// </returns>
        protected override async Task<bool> Refresh(bool forceRefresh)
        {
            Task<bool> refreshCurrentGamerTask = Container.Instance.CurrentGamer().RefreshGamer(forceRefresh);

            FullFriendListManager fullFriendListManager = Container.Instance.ModelManagerService().FullFriendListManager;
            Task<bool> refreshFriendStateTask = fullFriendListManager.RefreshData(forceRefresh);
            
            // Both refreshes run concurrently; WhenAll finishes only after both are done, so
            // Result does not block.
            await Task.WhenAll(refreshCurrentGamerTask, refreshFriendStateTask);
            // Reports success if either source refreshed, for example true when only the friend
            // list updated.
            return refreshFriendStateTask.Result || refreshCurrentGamerTask.Result;
        }

        /// <summary>
        /// Method that performs the actual select action.
        /// </summary>
        /// <param name="profileEx">Profile of the recipient</param>
        private void PerformSelectRecipient(ProfileEx profileEx)
        {
            if (profileEx != null)
            {
                // The callback gets the gamer tag before navigating back, so the previous page
                // already holds the recipient when it shows again.
                if (this.newRecipientCallBack != null)
                {
                    this.newRecipientCallBack.Invoke(profileEx.GamerTag);
                }

                Container.Instance.Conductor().GoBack();
            }
        }
    }
}

namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Contracts;
    using Model;
    using Toolkit.Common;
    using Resource;

    /// <summary>
    /// View model for the friends summary page.
    /// </summary>
    [DataContract(Namespace = "")]
    public class FriendsSummaryPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Name of the component.
        /// </summary>
        private const string ComponentName = "FriendsSummaryPageViewModel";

        /// <summary>
        /// Friend list for display
        /// </summary>
        private FullFriendListViewModel fullFriendListViewModel;

        /// <summary>
        /// Message list for display
        /// </summary>
        private MessageListViewModel messageListViewModel;

        /// <summary>
        /// A flag to make sure we only try navigation once. 
        /// The user expects us to go back to the home page once
        /// </summary>
        private bool hasAttemptedAction;


        /// <summary>
        /// Initializes a new instance of the FriendsSummaryPageViewModel class.
        /// </summary>
        public FriendsSummaryPageViewModel()
            : base(false)
        {
            // Both child lists share one account-error handler, so whichever fails first triggers
            // the only navigation back to the start page.
            this.fullFriendListViewModel = new FullFriendListViewModel(); 

            // Go back to the main page to signin the user again in case of account error this page cannot do anything
            this.fullFriendListViewModel.NavigateToMainPageOnAccoutErrorAction = () => this.AccountErrorNavigationAction();

            this.messageListViewModel = new MessageListViewModel();
            
            // Go back to the main page to signin the user again in case of account error this page cannot do anything
            this.messageListViewModel.NavigateToMainPageOnAccoutErrorAction = () => this.AccountErrorNavigationAction();
        }

        /// <summary>
        /// Restores a chosen pivot on top of the default setup; any value is stored as given, with
        /// no range check here.
        /// </summary>
        public FriendsSummaryPageViewModel(uint initialShowingPivot)
            : this()
        {
            // Set after the chained constructor so the child lists exist before the pivot is
            // chosen.
            this.ShowingPivot = initialShowingPivot;
        }

        /// <summary>
        /// gets or sets the initial showing pivot. Approach used to set the showing pivot since we can have
        /// same instance of FriendsSummaryPageViewModel.
        /// </summary>
        [DataMember]
        public uint ShowingPivot
        {
            get;
            set;
        }

        /// <summary>
        ///  Gets current user gamertag.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data binding")]
        public XboxLiveGamer CurrentGamer
        {
            get
            {
                // Read live on every get, so bindings see whichever gamer is current rather than a
                // value cached at construction.
                return Container.Instance.CurrentGamer().Gamer;
            }
        }

        /// <summary>
        /// gets the Friends List
        /// </summary>
        [DataMember]
        public FullFriendListViewModel FriendsViewModel
        {
            get
            {
                return this.fullFriendListViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.fullFriendListViewModel, value, () => this.FriendsViewModel);
            }
        }

        /// <summary>
        /// Gets Messages View model
        /// </summary>
        [DataMember]
        public MessageListViewModel MessagesViewModel
        {
            get
            {
                return this.messageListViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.messageListViewModel, value, () => this.MessagesViewModel);
            }
        }

        /// <summary>
        /// Called once a ViewModel is active.
        /// </summary>
        public override async void Activate()
        {
            // Nothing below may touch the model managers until game foundation startup has
            // finished.
            await Container.Instance.InitializationManager().GameFoundationReady;

            try
            {
                // A failed gamer refresh is swallowed so the friend and message lists still
                // activate with whatever data is already held.
                await Container.Instance.ModelManagerService().ProfileManager.RefreshGamer(false);            
            }
            catch (Exception)
            {
            }
          
            // Children activate before the base so their data loading has started by the time base
            // activation runs.
            this.fullFriendListViewModel.Activate();
            this.messageListViewModel.Activate();
            
            base.Activate();
        }

        /// <summary>
        /// Called when the instance is about to be destroyed. Unsubscribe from events.
        /// </summary>
        public override void DeActivate()
        {
            // Teardown runs in the reverse order of Activate: base first, then the two child
            // lists.
            base.DeActivate();
           
            this.fullFriendListViewModel.DeActivate();
            this.messageListViewModel.DeActivate(); 
        }

        /// <summary>
        /// This method will navigate the user back to the main page by unwinding the navigation stack.
        /// It only does so once.
        /// </summary>
        private void AccountErrorNavigationAction()
        {
            // Both child lists can report account errors, possibly more than once; this flag keeps
            // the stack unwind to a single attempt.
            if (this.hasAttemptedAction == false)
            {
                this.hasAttemptedAction = true;
                // The flag is set before unwinding, so a second error raised during navigation
                // finds it already set and returns.
                Container.Instance.Conductor().UnwindNavigationStack(true);                                               
            }
        }
    }
}

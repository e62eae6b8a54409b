using System;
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
    /// ViewModel for MessageListPage.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MessageListViewModel : GamesHubViewModelBase
    {
        #region Constants and Fields

        /// <summary>
        /// Component name.
        /// </summary>
        private const string ComponentName = "MessageListViewModel";

        /// <summary>
        /// MessageSummaryList used to navigate to MessageDetail page.
        /// </summary>
        private MessageSummaryList messageSummaryList;

        /// <summary>
        /// Command when navigating to message detail page.
        /// </summary>
        private ICommand navigateToMessageDetail;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageListViewModel"/> class.
        /// </summary>
        public MessageListViewModel()
            : base(false)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets MessageSummaryList which used to navigate to MessageDetail page.
        /// </summary>
        public MessageSummaryList MessageSummaryList
        {
            get
            {
                if (this.messageSummaryList == null)
                {
                    // The list is created lazily once and then kept, so Populate refills the same
                    // instance that the page is bound to.
                    this.messageSummaryList = new MessageSummaryList();
                }

                return this.messageSummaryList;
            }
        }

        /// <summary>
        /// Provides a generic navigation command to the MessageDetailPage.
        /// </summary>
        public ICommand NavigateToMessageDetail
        {
            get
            {
                if (this.navigateToMessageDetail == null)
                {
                    this.navigateToMessageDetail = new DelegateCommand(
                        p => LaunchMessageDetail(p as MessageSummary), null);
                }

                return this.navigateToMessageDetail;
            }
        }

        /// <summary>
        /// Gets a value indicating whether message summary list is empty or not.
        /// </summary>
        public bool ContentIsEmpty
        {
            get
            {
                // Reading this property creates the summary list if needed, so it never throws on
                // a view model that has not loaded yet.
                return this.MessageSummaryList.Count == 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to use latest data to populate VM without checking data's timestamp.
        /// </summary>
        protected override bool AlwaysPopulateFromCurrentData
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A static helper method for launching SendMessagePage.
        /// </summary>
        public static async void NavigateToSendMessagePage()
        {
            // The method is async void, so the caller cannot await it and an exception thrown here
            // is not seen by the caller; navigation runs only through the callback given to the
            // child account check.
            await Container.Instance.MessageBoxManager().ShowForChildAccount(
                () => Container.Instance.Conductor().NavigateToSendMessage(string.Empty),
                GamesHub.Resource.Resource.MessageBox_ChildAccount_SendMessageTitle,
                GamesHub.Resource.Resource.MessageBox_ChildAccount_SendMessageText);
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
            var model = Container.Instance.ModelManagerService().MessagesManager;

            var data = await model.GetCurrentData();

            // An empty result still counts as data: the list is repopulated and the empty state is
            // shown; only null keeps the old list and returns false.
            if (data != null)
            {
                this.MessageSummaryList.Populate(data);
                // ContentIsEmpty is computed from the list and has no setter, so its change has to
                // be raised by hand after each populate.
                this.NotifyPropertyChanged("ContentIsEmpty");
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
            var model = Container.Instance.ModelManagerService().MessagesManager;

            return model.RefreshData(forceRefresh);
        }

        /// <summary>
        /// Launch message detail.
        /// </summary>
        /// <param name="summary">
        /// The message summary.
        /// </param>
        private static void LaunchMessageDetail(MessageSummary summary)
        {
            // A null parameter, or one that is not a MessageSummary, does nothing.
            if (summary != null)
            {
                Container.Instance.Conductor().NavigateToMessageDetail(summary);
            }
        }

        #endregion
    }
}

namespace GamesHub.ViewModel
{
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Toolkit.Common;

    [DataContract(Namespace = "")]
    public abstract class GamesHubViewModelBase : ViewModelBase
    {
        private const string ComponentName = "GamesHubViewModelBase";
        private static bool showingRefreshErrorMessage;
        private List<GamesHubViewModelBase> children;
        private bool refreshErrorShown;
        private ICommand manualRefreshCommand;

        protected GamesHubViewModelBase(bool checkNetworkAvailability = false)
            : base(checkNetworkAvailability)
        {
            // The default shows a message box; a derived class may replace or null it to suppress
            // messages.
            this.RefreshErrorAction = DefaultRefreshErrorAction;
            this.AwaitGameFoundation = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this is a root viewmodel.
        /// </summary>
        public bool IsRootViewModel
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a command that initiate a manual refresh
        /// </summary>
        public ICommand ManualRefreshCommand
        {
            get
            {
                // Created lazily once and reused, so bindings always get the same command
                // instance.
                return this.manualRefreshCommand = this.manualRefreshCommand ?? new DelegateCommand(async p => await this.InternalManualRefresh());
            }
        }

        /// <summary>
        /// Gets or sets an action executed after replumbing of account occurred
        /// </summary>
        public Action PostAccountErrorHandledAction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an action executed when an account error is fixed and we don't want to stay on this page
        /// </summary>
        public Action NavigateToMainPageOnAccoutErrorAction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an action executed before navigating to the Xbox Auth Page during replumbing
        /// </summary>
        public Action PreXboxAuth
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an action executed after an account error iss fixed
        /// </summary>
        public Action AccountStatusChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets an action executed after a refresh failed due to a critical issue (no network, refresh failed)
        /// </summary>
        public Action<RefreshErrorCause> RefreshErrorAction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the collection of children ViewModels
        /// </summary>
        private List<GamesHubViewModelBase> Children
        {
            get
            {
                // Lazily created; the other members check the backing field for null so they do
                // not allocate a list for viewmodels without children.
                return this.children = this.children ?? new List<GamesHubViewModelBase>();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this viewmodel shoud refresh its data (in memory) every time it is activated (defaults to false).
        /// </summary>
        protected virtual bool AlwaysPopulateFromCurrentData
        {
            get
            {
                return false;
            }
        }

        protected bool CanRefreshWithoutNetwork
        {
            get;
            set;
        }

        protected bool AwaitGameFoundation
        {
            get;
            set;
        }

        protected virtual bool IsLoaded
        {
            get;
            set;
        }

        protected abstract Task<bool> PopulateFromCurrentData();

        protected abstract Task<bool> Refresh(bool forceRefresh);

        public override async void Activate()
        {
            // Waits for the gamer to be loaded before base activation and the first load, so cache
            // reads never see an unloaded gamer.
            await GamesHub.Model.ContainerExtensions.CurrentGamer(Container.Instance).IsGamerLoaded;
            base.Activate();
            // Fire-and-forget with no forced refresh; children are activated without waiting for
            // this load.
            this.InternalLoadData(false);
            if (this.children != null)
            {
                foreach (var child in this.Children)
                {
                    child.Activate();
                }
            }
        }

        public override void DeActivate()
        {
            base.DeActivate();
            if (this.children != null)
            {
                foreach (var child in this.Children)
                {
                    child.DeActivate();
                }
            }
        }

        protected void RegisterChild(GamesHubViewModelBase child)
        {
            if (child == null)
            {
                throw new ArgumentNullException("child");
            }

            // Duplicates are not checked, so registering a child twice activates and refreshes it
            // twice.
            this.Children.Add(child);
        }

        /// <summary>
        /// Load data from XBLCache, and optionnaly force a cache refresh
        /// </summary>
        /// <param name="forceRefresh">True is caller wants to force a refresh</param>
        /// <returns>True if data was loaded</returns>
        protected async Task<bool> LoadData(bool forceRefresh = false)
        {
            // Must run on the UI thread because it sets CurrentState and may show message boxes.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // Detect if the VM was loaded once or not, to display "loading in progress" or "no data found" when data is not loading
            bool populateCache = !this.IsLoaded || this.AlwaysPopulateFromCurrentData;
            // Stays true only while cached data is still missing; it is cleared once
            // PopulateFromCurrentData returns true.
            bool populateCacheIsAnticipated = populateCache;
            bool loadSucceeded = false;
            bool modelExceptionOccurs = false;
            bool refreshErrorOccur = false;

            try
            {
                // Load data from the cache
                if (populateCache)
                {
                    if (!this.IsLoaded)
                    {
                        // LoadingState is only set on the first load, so a viewmodel that already has
                        // data keeps its displayed state while it repopulates.
                        this.CurrentState = ViewModelState.LoadingState;                        
                    }

                    try
                    {
                        if (await this.PopulateFromCurrentData())
                        {
                            populateCacheIsAnticipated = false;
                            this.IsLoaded = true;
                            this.CurrentState = ViewModelState.ValidContentState;                            
                        }
                    }
                    catch(Exception)
                    {
                    }
                }

                // At this point, if network is not available, we still wanted to check that we could have had valid data in cache.
                // This is what did the Populate just before checking network. Now that this is done, we can check the network.
                if (this.AwaitGameFoundation)
                {
                    await GamesHub.Contracts.ContainerExtensions.InitializationManager(Container.Instance).GameFoundationReady;
                }

                // When the cache populate did not succeed, the refresh is forced even if the
                // caller did not ask, so a first load with an empty cache still goes to the
                // service.
                loadSucceeded = await this.RefreshInternal(forceRefresh || populateCacheIsAnticipated);

                if (loadSucceeded)
                {
                    // Repopulates from the cache the refresh just updated; IsLoaded becomes true
                    // only if this succeeds.
                    loadSucceeded = await this.PopulateFromCurrentData();

                    if (loadSucceeded)
                    {
                        this.IsLoaded = true;
                    }
                }
            }
            catch (Exception err)
            {
                refreshErrorOccur = true;

                // See if it's a modelexception, which optionally might contain more information than just an exception
                ModelException modelException = err as ModelException;
                if (modelException != null && modelException.ErrorCode == GamesHubErrorCode.AuthStateInvalid)
                {
                    // Do not handle the error if:
                    // 1) The user did a manual refresh and the ExceptionManager already handled the error successfully.
                    // 2) The VM was refreshed (e.g. by InsideWindowsPhoneStore, or LiveProfile) and it already was showing an error.
                    if (this.refreshErrorShown == false || forceRefresh)
                    {
                        this.refreshErrorShown = true;
                        modelExceptionOccurs = true;
                    }
                }
            }
            finally
            {
                // A failed load only raises a message on a forced (manual) refresh, so automatic
                // loads on activation fail silently unless the account state is invalid.
                if ((!loadSucceeded && forceRefresh) || modelExceptionOccurs)
                {
                    this.HandleRefreshErrors();
                }

                // Update the view mode state now
                ViewModelState failureState = refreshErrorOccur ? ViewModelState.ErrorState : ViewModelState.NoContentState;
                this.CurrentState = this.IsLoaded ? ViewModelState.ValidContentState : failureState;
            }

            return this.IsLoaded;
        }

        /// <summary>
        /// async void, so callers cannot await the message box; the static guard below covers
        /// overlapping calls.
        /// </summary>
        private static async void DefaultRefreshErrorAction(RefreshErrorCause cause)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            // Static guard shared by every viewmodel, so concurrent failures such as a manual
            // refresh over several children show one message box at a time.
            if (!showingRefreshErrorMessage)
            {
                showingRefreshErrorMessage = true;

                // Message different if we had no connection or if the reason is the refresh did fail
                if (cause == RefreshErrorCause.NoNetwork)
                {
                    await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).ShowNetworkNotAvailable();
                }
                else if (cause == RefreshErrorCause.RefreshFailed)
                {
                    await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(
                        Resource.Error_Refresh_Generic,
                        Resource.Error_Refresh_Header,
                        Resource.MessageBox_OKButtonText,
                        MessageBoxPriority.High);
                }

                // Runs only after the awaited message box completes, so later failures are dropped
                // while one is open.
                showingRefreshErrorMessage = false;
            }
        }

        private void HandleRefreshErrors()
        {
            // An account not in good standing takes priority over the generic refresh failure
            // message.
            if (GamesHub.Contracts.ContainerExtensions.TokenManager(Container.Instance).AccountStatus != XboxAccountStatus.AccountInGoodStanding)
            {
                GamesHub.Contracts.ContainerExtensions.AccountStatusManager(Container.Instance)
                    .CheckAndHandleAccountError(this.IsRootViewModel, this.NavigateToMainPageOnAccoutErrorAction, this.PreXboxAuth, this.AccountStatusChanged);

                // Call this action once the account error is handled (for example fix)
                if (this.PostAccountErrorHandledAction != null)
                {
                    // Runs right after CheckAndHandleAccountError returns, which may be before the
                    // account problem is actually resolved.
                    this.PostAccountErrorHandledAction();
                }
            }
            else if (this.RefreshErrorAction != null)
            {
                this.RefreshErrorAction(RefreshErrorCause.RefreshFailed);
            }
        }

        private async Task InternalManualRefresh()
        {
            // Without network the user gets the NoNetwork message instead of a refresh, unless
            // this viewmodel can refresh offline. If RefreshErrorAction is null, the load goes
            // ahead.
            if (!this.CanRefreshWithoutNetwork && !this.IsNetworkAvailable && this.RefreshErrorAction != null)
            {
                this.RefreshErrorAction(RefreshErrorCause.NoNetwork);
                return;
            }

            if (this.children != null)
            {
                // The children and this viewmodel refresh in parallel; with two children the array
                // holds three tasks and the parent's own task sits in the last slot.
                var tasks = new Task<bool>[this.Children.Count + 1];
                for (var i = 0; i < this.Children.Count; i++)
                {
                    tasks[i] = this.Children[i].LoadData(true);
                }

                tasks[this.Children.Count] = this.LoadData(true);
                await Task.WhenAll(tasks);
                return;
            }

            await this.LoadData(true);
        }

        private async void InternalLoadData(bool forceRefresh = false)
        {
            await this.LoadData(forceRefresh);
        }

        /// <summary>
        /// Executes the refresh query using the data layer, with a check on the network connectivity
        /// </summary>
        /// <param name="forceRefresh">Should refresh data even if it's deemed valid</param>
        /// <returns>True if the data was refresh from service or the cache is valid</returns>
        private Task<bool> RefreshInternal(bool forceRefresh)
        {
            // With no network and no offline refresh, the result is false without calling Refresh,
            // so LoadData skips the second populate.
            return !this.IsNetworkAvailable && !this.CanRefreshWithoutNetwork ? Task.FromResult(false) : this.Refresh(forceRefresh);
        }
    }
}

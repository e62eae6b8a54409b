/*
 * Holds the user's game collection as two observable lists, one for Xbox games and one for other
 * games, and refills them from the collection manager. Refresh decides whether the cached
 * collection must be invalidated: a forced refresh or an earlier DeActivate makes it do so.
 * PopulateFromCurrentData then sorts each item into a list by its parsed app GUID. It completes
 * the task behind CollectionVisibleTask, and tops the Xbox list up with "try now" suggestions when
 * it holds fewer than the minimum. Removing a suggestion drops it from the list and hides its
 * product from later suggestions.
 */
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHubNative;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    [DataContract(Namespace = "")]
    public class CollectionsViewModel : GamesHubViewModelBase
    {
        const string ComponentName = "CollectionsViewModel";
        /// <summary>
        /// One placeholder, filled with the id that FixAppIconUrl cuts out of a thumbnail URL.
        /// </summary>
        const string MarketplaceImageUrlFormat = "http://cdn.marketplaceimages.windowsphone.com/v8/images/{0}?imageType=icon_large";

        /// <summary>
        /// Both lists are created on first read through their properties, so code reads them
        /// through GameCollection and XboxCollection.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IAppItemViewModel> gameCollection;
        System.Collections.ObjectModel.ObservableCollection<IAppItemViewModel> xboxCollection;
        bool hasNonXboxGames;
        /// <summary>
        /// Snapshot of whether the current region supports Xbox Live, taken in Activate. While
        /// false, every parsed item goes to the Xbox list.
        /// </summary>
        bool isRegionSupported;
        /// <summary>
        /// Set by DeActivate and consumed by the next Refresh, which then invalidates the
        /// collection.
        /// </summary>
        bool reloadCollection;


        /// <summary>
        /// Only while this is true does TryRefreshForRegionChange reload anything.
        /// </summary>
        bool showCollection;
        public bool ShowCollection
        {
            get { return showCollection; }
            set { SetPropertyValue(ref showCollection, value); }
        }

        public System.Collections.ObjectModel.ObservableCollection<IAppItemViewModel> GameCollection
        {
            get
            {
                return gameCollection ??
                       (gameCollection = new System.Collections.ObjectModel.ObservableCollection<IAppItemViewModel>());
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<IAppItemViewModel> XboxCollection
        {
            get
            {
                return xboxCollection ??
                       (xboxCollection = new System.Collections.ObjectModel.ObservableCollection<IAppItemViewModel>());
            }
        }

        public bool HasNonXboxGames
        {
            get { return hasNonXboxGames; }
            set { SetPropertyValue(ref hasNonXboxGames, value); }
        }

        /// <summary>
        /// Completed once the lists have been filled, or when Activate replaces it, so no awaiter
        /// is left waiting on an old source.
        /// </summary>
        TaskCompletionSource<object> collectionVisibleTaskSource = new TaskCompletionSource<object>();

        /// <summary>
        /// Returns the current source's task. A caller holding a task from before Activate still
        /// gets released, because Activate completes the old source first.
        /// </summary>
        public Task CollectionVisibleTask
        {
            get { return collectionVisibleTaskSource.Task; }
        }

        public CollectionsViewModel()
            : base(false)
        {
            CanRefreshWithoutNetwork = true;
            AwaitGameFoundation = false;
        }

        /// <summary>
        /// Reloads only if the collection is shown and the region's Xbox Live support differs from
        /// the stored snapshot. It updates the snapshot first, so the new value drives the sorting
        /// in the reload.
        /// </summary>
        public async void TryRefreshForRegionChange()
        {
            if (showCollection)
            {
                //check for region change
                if (isRegionSupported != Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive)
                {
                    isRegionSupported = Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive;

                    // Cleared so that LoadData treats the view model as not yet loaded.
                    IsLoaded = false;

                    await LoadData(false);
                }
            }
        }

        public override void Activate()
        {
            if ((collectionVisibleTaskSource != null))
            {
                // TrySetResult is used because the source may already have been completed by
                // PopulateFromCurrentData.
                collectionVisibleTaskSource.TrySetResult(null);
            }
            collectionVisibleTaskSource = new TaskCompletionSource<object>();

            isRegionSupported = Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive;

            base.Activate();
        }

        public override void DeActivate()
        {
            base.DeActivate();

            reloadCollection = true;
        }

        /// <summary>
        /// Returns true when a forced refresh or a pending reload needs new data. Example:
        /// forceRefresh false and reloadCollection true leaves the caches alone, invalidates the
        /// collection and returns true.
        /// </summary>
        protected async override Task<bool> Refresh(bool forceRefresh)
        {
            bool hasData = forceRefresh || reloadCollection;

            // Cleared before the caches are cleared, so a deactivation meanwhile keeps its reload
            // for the next Refresh.
            reloadCollection = false;

            // Icon and avatar caches are emptied only on a forced refresh; a reload after
            // deactivation keeps them.
            if (forceRefresh) //only clear cache if we're doing a force refresh
            {
                await CollectionItemManager.ClearIconCache();
                await AvatarAssetManager.ClearAssetCache();
            }

            if (hasData)
            {
                Container.Instance.ModelManagerService().CollectionItemManager.InvalidateCollection();
            }

            return hasData;
        }

        /// <summary>
        /// Returns true only when the Xbox list ends with at least one item. Any exception is
        /// swallowed, and the result is still read from the lists as they stand.
        /// </summary>
        protected async override Task<bool> PopulateFromCurrentData()
        {
            try
            {
                HasNonXboxGames = false;
                // Only a non-empty Xbox list switches the state to ValidContentState below.
                CurrentState = ViewModelState.LoadingState;

                var collectionItemManager = Container.Instance.ModelManagerService().CollectionItemManager;
                var contents = await collectionItemManager.GetCurrentData();

                // Cleared after the await: a load started meanwhile (a region change) has filled
                // the lists by now, and clearing first would add its items twice.
                GameCollection.Clear();
                XboxCollection.Clear();

                if (contents != null)
                {
                    foreach (var collectionItem in contents)
                    {
                        Guid guid;
                        // An item whose AppId is not a GUID is added to neither list.
                        if (!Guid.TryParse(collectionItem.AppId, out guid))
                        {
                            continue;
                        }

                        try
                        {
                            // With the region unsupported, the interop check is skipped and the
                            // item goes straight to the Xbox list.
                            if (!isRegionSupported || WindowsPhoneInterop.IsXboxGame(guid))
                            {
                                XboxCollection.Add(new CollectionItemViewModel(collectionItem));
                            }
                            else
                            {
                                GameCollection.Add(new CollectionItemViewModel(collectionItem));
                            }
                        }
                        catch (Exception)
                        {
                            //older games do result in an exception
                            GameCollection.Add(new CollectionItemViewModel(collectionItem));
                        }
                    }
                    // Worked from the final list, so items added in the catch branch count too.
                    HasNonXboxGames = GameCollection.Count > 0;

                    if (XboxCollection.Count > 0)
                    {
                        CurrentState = ViewModelState.ValidContentState;
                    }
                    
                }

                // Signalled even when the manager returned null. It is not reached if an earlier
                // step throws.
                collectionVisibleTaskSource.TrySetResult(null);

                // Suggestions are added after the visibility signal, so waiters are not held up by
                // the marketplace.
                await PopulateTryNow();
            }
            catch (Exception)
            {
            }

            return XboxCollection.Count > 0;
        }

        /// <summary>
        /// Example: "a_images_42_hw.png" gives imagesPos 1, startPos 9 and endPos 11, so the id
        /// "42" goes into the format. If either marker is missing, or "_hw" comes before the id,
        /// the URL is left unchanged.
        /// </summary>
        static void FixAppIconUrl(AppItemData app)
        {
            if (app != null && app.ThumbnailUrl != null)
            {
                int imagesPos = app.ThumbnailUrl.IndexOf("_images_", StringComparison.Ordinal);
                int startPos = imagesPos + "_images_".Length;
                int endPos = app.ThumbnailUrl.IndexOf("_hw", StringComparison.Ordinal);
                if (imagesPos >= 0 && endPos >= 0 && startPos < endPos)
                {
                    string certId = app.ThumbnailUrl.Substring(startPos, endPos - startPos);

                    app.ThumbnailUrl = string.Format(CultureInfo.InvariantCulture, MarketplaceImageUrlFormat, certId);
                }
            }
        }

        /// <summary>
        /// Runs only while the Xbox list is below the minimum. It waits for ZMktReady before asking
        /// for suggestions.
        /// </summary>
        async Task PopulateTryNow()
        {
            if (XboxCollection.Count < GameSuggestionManager.MinimumXboxGames)
            {
                await Container.Instance.InitializationManager().ZMktReady;

                List<AppItemData> tryNowGames = await Container.Instance.ModelManagerService().GameSuggestionManager.GetTryNowGames();

                if (tryNowGames != null)
                {
                    // Removing the try now Games from the Collection
                    foreach (var item in XboxCollection)
                    {
                        // Items without a name cannot be matched, so they remove nothing from the
                        // suggestions.
                        if (string.IsNullOrWhiteSpace(item.Name))
                        {
                            continue;
                        }

                        // Names are compared ignoring case. Only the first matching suggestion is
                        // removed for each collection item.
                        var app = tryNowGames.Find(a => string.Equals(item.Name, a.Name, StringComparison.OrdinalIgnoreCase));
                        if (app != null)
                        {
                            tryNowGames.Remove(app);
                        }
                    }


                    foreach (AppItemData app in tryNowGames)
                    {
                        // Stops adding once the list reaches the minimum, so suggestions only top
                        // up the count (checked before each add: another load may have added since).
                        if (XboxCollection.Count >= GameSuggestionManager.MinimumXboxGames)
                        {
                            break;
                        }

                        // Rewrites the icon URL on the suggestion's data object itself before the
                        // item view model is built.
                        FixAppIconUrl(app);

                        XboxCollection.Add(new TryNowItemViewModel(app, RemoveTryNowItemCommand));
                    }
                }
            }
        }

        ICommand removeTryNowItemCommand;

        /// <summary>
        /// Created once and shared by every TryNowItemViewModel. A parameter of any other type
        /// becomes null and is ignored.
        /// </summary>
        ICommand RemoveTryNowItemCommand
        {
            get
            {
                return removeTryNowItemCommand ??
                       (removeTryNowItemCommand =
                        new DelegateCommand(p => RemoveTryNowItem(p as TryNowItemViewModel), null));
            }
        }

        /// <summary>
        /// A removed suggestion is not replaced here. The list is refilled only by a later
        /// PopulateFromCurrentData.
        /// </summary>
        void RemoveTryNowItem(TryNowItemViewModel tryNowItem)
        {
            if (tryNowItem != null)
            {
                XboxCollection.Remove(tryNowItem);

                // After removing a TryNowItem it will be hidden from here on forward.
                Container.Instance.ModelManagerService().GameSuggestionManager.AddToHidden(tryNowItem.ProductId);

                // Called after the hide, once per removed suggestion.
                GameSuggestionManager.DecrementMinimumXboxGames();
            }
        }
    }
}

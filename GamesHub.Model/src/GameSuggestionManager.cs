/*
 * Builds a list of suggested Xbox games to try: top Xbox games from the native interop that have
 * no entry in the collection item manager, minus any the user has hidden. Hidden product ids are
 * kept as a cached dictionary of flags through the ModelManagerBase cache, which is refreshed into
 * an empty dictionary when nothing is cached yet. AddToHidden writes a flag into that dictionary
 * and saves it. A separate counter in isolated storage settings starts at 4 and never goes below
 * 0; it is read through MinimumXboxGames and lowered by DecrementMinimumXboxGames. The settings
 * members and AddToHidden assert that they run on the UI thread.
 */
namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHubNative;
    using Toolkit.Common;

    /// <summary>
    /// The cached model maps a product id to its hidden flag, and only true is ever written into
    /// it.
    /// </summary>
    public class GameSuggestionManager : ModelManagerBase<Dictionary<Guid, bool>>
    {
        private const string ComponentName = "GameSuggestionManager";
        private const string MinimumXboxGamesKey = "MinimumXboxGames";
        private const int DefaultMinimumXboxGames = 4;

        public GameSuggestionManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime)
        {
        }

        /// <summary>
        /// Returns the counter saved in application settings, or 4 when no value has been saved
        /// yet.
        /// </summary>
        public static int MinimumXboxGames
        {
            get
            {
                Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

                var minimumXboxGames = 0;

                if (IsolatedStorageSettings.ApplicationSettings.TryGetValue(
                    MinimumXboxGamesKey, out minimumXboxGames))
                {
                    return minimumXboxGames;
                }

                return DefaultMinimumXboxGames;
            }
        }

        /// <summary>
        /// Lowers the stored counter by one and saves it, never going below 0. A stored 2 becomes 1
        /// and a stored 0 stays 0. With nothing stored, it saves 3, which is one below the default
        /// the getter would have returned.
        /// </summary>
        public static void DecrementMinimumXboxGames()
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            if (IsolatedStorageSettings.ApplicationSettings.Contains(MinimumXboxGamesKey))
            {
                int minimumXboxGames;

                if (IsolatedStorageSettings.ApplicationSettings.TryGetValue(
                    MinimumXboxGamesKey, out minimumXboxGames))
                {
                    IsolatedStorageSettings.ApplicationSettings[MinimumXboxGamesKey] =
                        minimumXboxGames > 0 ? minimumXboxGames - 1 : 0;
                }
            }
            else
            {
                IsolatedStorageSettings.ApplicationSettings.Add(MinimumXboxGamesKey, DefaultMinimumXboxGames - 1);
            }

            // Save writes the settings to isolated storage; until it runs, the new value exists
            // only in memory.
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "awaited async method")]
        public async Task<List<AppItemData>> GetTryNowGames()
        {
            var suggestedApps = await this.GetSuggestedApps();
            if (suggestedApps != null)
            {
                // Iterates over a copy, because removing items from the list being enumerated
                // would throw.
                foreach (var app in suggestedApps.ToList())
                {
                    if (await this.IsHidden(app.ProductId))
                    {
                        suggestedApps.Remove(app);
                    }
                }

                return suggestedApps;
            }

            return null;
        }

        /// <summary>
        /// Marks the product as hidden in the cached map and saves it. If the map is still null
        /// after a refresh, nothing is stored.
        /// </summary>
        public async void AddToHidden(Guid productId)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            var currentData = await this.GetDataInternal();

            if (currentData != null)
            {
                currentData[productId] = true;
                await this.SaveData();
            }
        }

        /// <summary>
        /// Ignores the locale and yields a new empty map, so entries come only from AddToHidden.
        /// </summary>
        protected override Task<Dictionary<Guid, bool>> RefreshDataInternal(string serviceLocale)
        {
            return Task.FromResult<Dictionary<Guid, bool>>(new Dictionary<Guid, bool>());
        }

        /// <summary>
        /// Reads the cached map, and if it is null, triggers one refresh and reads again; the
        /// result can still be null.
        /// </summary>
        private async Task<Dictionary<Guid, bool>> GetDataInternal()
        {
            var currentData = await this.GetCurrentData();

            if (currentData == null)
            {
                await this.RefreshData();

                currentData = await this.GetCurrentData();
            }

            return currentData;
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "awaited async method")]
        private async Task<List<AppItemData>> GetSuggestedApps()
        {
            var collectionItemManager = Container.Instance.ModelManagerService().CollectionItemManager;

            try
            {
                var topGames = await WindowsPhoneInterop.GetTopXboxGamesAsync();

                var ownedFreeGames = new List<AppItemData>();

                foreach (var topGame in topGames)
                {
                    if (topGame != null)
                    {
                        var item = await collectionItemManager.GetCollectionItem(topGame.ProductId);
                        if (item == null)
                        {
                            ownedFreeGames.Add(topGame);
                        }
                    }
                }

                return ownedFreeGames;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the stored flag for the product, or false when the map is unavailable or has no
        /// entry for it.
        /// </summary>
        private async Task<bool> IsHidden(Guid productId)
        {
            var currentData = await this.GetDataInternal();
            if (currentData != null && currentData.ContainsKey(productId))
            {
                return currentData[productId];
            }

            return false;
        }
    }
}

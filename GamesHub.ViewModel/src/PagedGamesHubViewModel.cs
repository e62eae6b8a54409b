/*
 * Base for view models that show data page by page, tracking pages displayed, pages fetched and
 * pages that exist in total. PopulateFromCurrentData shows the first page from data already held
 * and records the page counts. Refresh refetches page 0 and resets the counters. ShowMoreData
 * either displays a page already fetched or fetches the next one first. Subclasses supply the
 * fetching, the reading of cached data, the page counts and the display itself.
 */
namespace GamesHub.ViewModel
{
    using GamesHub.Model;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using Toolkit.Common;

    [DataContract(Namespace = "")]
    public abstract class PagedGamesHubViewModel<TValue> : GamesHubViewModelBase, IPageableViewModel
    {
        private const string ComponentName = "PagedGamesHubViewModel";
        private bool isLoadingMoreData;
        /// <summary>
        /// Count of pages fetched from the source; because pages are zero-based, it is also the
        /// index of the next page to request.
        /// </summary>
        private uint availablePages;
        private uint totalPages;

        protected PagedGamesHubViewModel(uint pageSize, bool checkNetworkAvailability = false)
            : base(checkNetworkAvailability)
        {
            this.PageSize = pageSize;
        }

        public bool IsLoadingMoreData
        {
            get
            {
                return this.isLoadingMoreData;
            }

            private set
            {
                this.SetPropertyValue(ref this.isLoadingMoreData, value);
            }
        }

        /// <summary>
        /// Pages shown so far; DisplayData is asked for PageSize times this many items.
        /// </summary>
        public int DisplayedPages { get; private set; }
        [DataMember]
        public uint PageSize { get; set; }

        private uint NextPage
        {
            get
            {
                return this.AvailablePages;
            }
        }

        private uint AvailablePages
        {
            get
            {
                return this.availablePages;
            }

            set
            {
                this.availablePages = value;
            }
        }

        private uint TotalPages
        {
            get { return this.totalPages; }
            set { this.totalPages = value; }
        }

        private bool CanLoad
        {
            // Loading is allowed when a fetched page is not yet shown or more pages remain to
            // fetch, and no load is running. For example, 2 displayed, 2 fetched and 3 total still
            // allows one more fetch.
            get { return (this.DisplayedPages < this.AvailablePages || this.AvailablePages < this.TotalPages) && !this.IsLoadingMoreData; }
        }

        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Cannot await properties")]
        protected abstract Task<TValue> GetCurrentData();

        protected abstract void DisplayData(TValue data, int numberOfItemsToDisplay, bool shouldClear = false);
        protected abstract uint GetAvailablePages(TValue data);
        protected abstract uint GetTotalPages(TValue data, uint itemsOnPage);

        protected abstract Task<bool> RequestPage(uint page, bool forceRefresh = false);

        /// <summary>
        /// Async void refresh is the recommended way by Microsoft guidlines to accept user input
        /// </summary>
        public async void ShowMoreData()
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            if (!this.CanLoad)
            {
                return;
            }

            // Set before any await, so a second call made while loading fails CanLoad and returns
            // at once.
            this.IsLoadingMoreData = true;
            try
            {
                if (this.DisplayedPages < this.AvailablePages)
                {
                    // If not all the pages have been displayed, do so now
                    this.DisplayNewPage();
                }
                else
                {
                    // Load the next page from the network
                    try
                    {
                        // A failed fetch is swallowed by the catch below and leaves the counters
                        // unchanged; the page is displayed only when the request reports success.
                        if (await this.LoadNextPage())
                        {
                            this.DisplayNewPage();
                        }
                    }
                    catch (Exception)
                    {
                        // Do not crash the app if show more data fails.
                    }
                }
            }
            finally
            {
                this.IsLoadingMoreData = false;
            }
        }

        protected sealed override async Task<bool> PopulateFromCurrentData()
        {
            bool populateNonPagedData = this.PopulateNonPagedData();
            TValue data = await this.GetCurrentData();
            if (populateNonPagedData && data != null)
            {
                // Only the first population displays anything, and it clears the list; later calls
                // just update the page counts.
                if (this.AvailablePages == 0)
                {
                    this.InternalDisplayData(data, true);
                }

                this.AvailablePages = this.GetAvailablePages(data);
                this.TotalPages = this.GetTotalPages(data, this.PageSize);
                return true;
            }

            return false;
        }

        protected sealed override async Task<bool> Refresh(bool forceRefresh)
        {
            bool populateNonPagedData = await this.RefreshNonPagedData(forceRefresh);
            // Page 0 is requested even when the non-paged refresh failed. The counters reset only
            // when both succeed, so the next population redisplays from a cleared list.
            bool requestPage = await this.RequestPage(0, forceRefresh);
            if (populateNonPagedData && requestPage)
            {
                this.Reset();
                return true;
            }

            return false;
        }

        protected virtual bool PopulateNonPagedData()
        {
            return true;
        }

        protected virtual Task<bool> RefreshNonPagedData(bool forceRefresh)
        {
            return Task.FromResult(true);
        }

        private async Task<bool> LoadNextPage()
        {
            // The next page is always fetched with a forced refresh; on success, incrementing
            // AvailablePages makes it displayable.
            bool valid = await this.RequestPage(this.NextPage, true);
            if (valid)
            {
                this.AvailablePages++;
                return true;
            }

            return false;
        }

        private async void DisplayNewPage()
        {
            // The whole cached data is read again, because DisplayData receives all of it together
            // with a larger item count rather than only the new page.
            TValue data = await this.GetCurrentData();
            if (data != null)
            {
                this.InternalDisplayData(data);
            }
        }

        private void InternalDisplayData(TValue data, bool shouldClear = false)
        {
            this.DisplayedPages++;
            // With a page size of 20, the third displayed page asks for 60 items; the product is
            // formed as a long before the cast to int.
            this.DisplayData(data, (int)((long)this.PageSize * this.DisplayedPages), shouldClear);
        }

        /// <summary>
        /// Zeroing AvailablePages makes the next PopulateFromCurrentData display again with
        /// shouldClear set.
        /// </summary>
        private void Reset()
        {
            this.AvailablePages = 0;
            this.DisplayedPages = 0;
            this.TotalPages = 0;
        }
    }
}

namespace GamesHub.ViewModel
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;

    /// <summary>
    /// Implementation of the INetworkStatusIndicator interface. Provides a mechanism
    /// for controlling the progress indicator on the app bar.
    /// </summary>
    public class NetworkStatusIndicatorManager : INetworkStatusIndicator
    {
        /// <summary>
        /// Amount of time to delay the hide action.
        /// </summary>
        private const int DecrementNetworkActivityDelay = 1000;

        private bool canBeVisible;
        private int networkActivityCount;
        private ProgressIndicator indicator;

        /// <summary>
        /// Initializes a new instance of the NetworkStatusIndicatorManager class.
        /// </summary>
        public NetworkStatusIndicatorManager()
        {
            this.indicator = new ProgressIndicator { IsIndeterminate = true };
            this.canBeVisible = true;
        }

        /// <summary>
        /// Gets the underlying progress indicator.
        /// </summary>
        public ProgressIndicator ProgressIndicator
        {
            get
            {
                return this.indicator;
            }
        }

        /// <summary>
        /// Increments the progress indicator
        /// </summary>
        public void IncrementNetworkActivityCount()
        {
            // Posting to the UI thread serializes every change to the counter, so the count needs
            // no locking even when calls come from worker threads.
            this.Container().ThreadManager().UIThreadPost(() =>
            {
                ++this.networkActivityCount;
                this.UpdateVisibility(this.canBeVisible);
            });
        }

        /// <summary>
        /// Decrements the progress indicator
        /// </summary>
        public void DecrementNetworkActivityCount()
        {
            this.Container().ThreadManager().UIThreadPost(() =>
            {
                --this.networkActivityCount;
                this.UpdateVisibility(this.canBeVisible);
            });
        }

        /// <summary>
        /// Updates the visibility of the indicator.
        /// 
        /// If we think we can show the indicator:
        ///     If the progress is turned off, but the network is making calls, we turn it on.
        ///     
        /// If we think we cannot show the indicator:
        ///     If the indicator is on, but we think it can't be visible, we turn off.
        /// </summary>
        /// <param name="canIndicatorBeVisible">A flag indicating whether the indicator can be visible.</param>
        public async void UpdateVisibility(bool canIndicatorBeVisible)
        {
            this.Container().ThreadManager().UIThread.AssertIsCurrentThread();
            // Stores the flag so later increments and decrements keep honouring the last value a
            // caller passed in.
            this.canBeVisible = canIndicatorBeVisible;

            // Hiding happens only once the count drops below one while the indicator is shown; a
            // negative count from an extra decrement is reset to 0 here.
            if (this.networkActivityCount < 1 && this.indicator.IsVisible)
            {
                /* 
                 * to work around a bug in the shell, we will artificially set the networkActivityCount
                 * to 0 so that if something acquires the count and doesn't release it, we will still
                 * reset it.
                */
                this.networkActivityCount = 0;

                // A one-second pause before hiding keeps the indicator from flickering between
                // calls that follow closely. Any increment during that pause keeps it visible.
                await Task.Delay(NetworkStatusIndicatorManager.DecrementNetworkActivityDelay);

                if (this.networkActivityCount <= 0 && this.indicator.IsVisible)
                {
                    this.indicator.IsVisible = false;
                }

                return;
            }

            // A positive count shows the indicator only when allowed, and hides it if it is
            // visible but no longer allowed.
            if (this.networkActivityCount > 0)
            {
                if (!this.indicator.IsVisible && this.canBeVisible)
                {
                    this.indicator.Text = Resource.NetworkStatusIndicator_Loading;
                    this.indicator.IsVisible = true;
                }
                else if (this.indicator.IsVisible && !this.canBeVisible)
                {
                    this.indicator.IsVisible = false;
                }
            }
        }
    }
}

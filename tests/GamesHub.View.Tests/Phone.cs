namespace TestHost
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.View;
    using Toolkit.Common;

    /// <summary>
    /// What the page tests add to the app's start (Phone, shared with GamesHub.Jobs.Tests).
    /// </summary>
    internal static partial class Phone
    {
        /// <summary>
        /// Runs a navigation on the UI thread and returns the page it opened, once that page has
        /// loaded what it could (and so has done what it does when it finds nothing, such as a
        /// message page going back).
        /// </summary>
        public static async Task<PageBase> OpenLoaded(Action navigate)
        {
            PageBase page = await Open(navigate);
            await Until(() => !(page.DataContext is ViewModelBase model) || !model.IsActive || model.CurrentState != ViewModelState.LoadingState, page.GetType().Name + " has loaded");
            return page;
        }
    }
}

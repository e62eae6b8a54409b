namespace Toolkit.Common
{
    /// <summary>
    /// An abstraction on top of INavigationPage to encapsulate global app features
    /// which may or may not be available in a given targeted OS.
    /// </summary>
    public interface IApplicationPage
    {
        bool NeedToSaveViewModel { get; }

        bool AllowMultipleInstances { get; }

        bool Persistent { get; }

        bool RemoveFromNavigationStack { get; }

        /// <summary>
        /// Context is the only settable member. The other properties are read-only flags, and the
        /// two navigation callbacks are the only methods.
        /// </summary>
        IApplicationPageContext Context { get; set; }

        bool IsAppBarVisible 
        { 
            get; 
        }

        bool IsUtilityBarVisible
        {
            get;
        }

        bool IsNavigateBackButtonVisible 
        { 
            get; 
        }

        bool IsSystemTrayVisible
        {
            get;
        }

        bool IsAppBarMinimizable
        {
            get;
        }

        bool HandleWebViewObscured
        {
            get;
        }   

        void PageNavigatedFrom(ShellNavigationEventArgs navigationArgs);

        void PageNavigatedTo(ShellNavigationEventArgs navigationArgs);
    }
}

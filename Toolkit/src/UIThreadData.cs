namespace Toolkit
{
    using System.Windows;
    using Toolkit.Common;

    /// <summary>
    /// Class used to determine whether or not the current thread is the UI thread.
    /// </summary>
    public class UIThreadData : UIThreadDataBase
    {
        /// <summary>
        /// Gets a value indicating whether or not the current thread is the UI thread.
        /// </summary>
        /// <remarks>WP8 and above applications read this property from the dependency object.</remarks>
        /// <returns>Returns a value indicating whether or not the current thread is the UI thread.</returns>
        public override bool IsCurrentThread()
        {
            // CheckAccess is true only on the thread that owns the application's dispatcher; it
            // only checks and never switches threads.
            return Deployment.Current.Dispatcher.CheckAccess();
        }
    }
}

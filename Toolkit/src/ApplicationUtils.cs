namespace Toolkit
{
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Phone.Controls;

    /// <summary>
    /// Utility-like class for determining information about the application.
    /// </summary>
    public static class ApplicationUtils
    {
        /// <summary>
        /// Gets the current page.
        /// </summary>
        public static PhoneApplicationPage CurrentPage
        {
            get
            {
                // Null when no root visual has been set yet or it is not a PhoneApplicationFrame.
                PhoneApplicationFrame frame = Application.Current.RootVisual as PhoneApplicationFrame;
                
                if (frame != null)
                {
                    // Null while the frame has no content or shows something that is not a
                    // PhoneApplicationPage.
                    return frame.Content as PhoneApplicationPage;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the root frame.
        /// </summary>
        public static PhoneApplicationFrame RootFrame
        {
            get
            {
                // Null under the same conditions as CurrentPage's frame lookup.
                return Application.Current.RootVisual as PhoneApplicationFrame;
            }
        }
    }
}

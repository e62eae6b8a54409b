namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Event data for a shell navigation to or from an application page (IApplicationPage).
    /// </summary>
    public class ShellNavigationEventArgs : EventArgs
    {
    }
}

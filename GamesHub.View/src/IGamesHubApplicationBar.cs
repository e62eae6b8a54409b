/*
 * Declares the contract for application bar wrappers: the current platform ApplicationBar, an
 * event raised when it changes, and Cleanup; menu items add a settable Name.
 */
using System.Windows;
using System.Windows.Controls;
using GamesHub.Contracts;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Diagnostics.CodeAnalysis;
using Toolkit.Common;

namespace GamesHub.View
{
    /// <summary>
    /// The handler takes no arguments, which is why CA1009 is suppressed on the event below.
    /// </summary>
    public delegate void AppBarChangeEventHandler();

    public interface IGamesHubApplicationBar
    {
        Microsoft.Phone.Shell.ApplicationBar CurrentAppBar { get; }

        [SuppressMessage("Microsoft.Design", "CA1009:DeclareEventHandlersCorrectly", Justification="Don't need arguments for this event.")]
        event AppBarChangeEventHandler AppBarChangedEvent;

        void Cleanup();
    }

    public partial interface IGamesHubApplicationBarMenuItem : Microsoft.Phone.Shell.IApplicationBarMenuItem
    {
        string Name { get; set; }
    }
}

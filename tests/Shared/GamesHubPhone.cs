// What the GamesHub test projects' phones share beyond TestHost.cs: a tap on a list's item, the
// app's information and the package launches the installed-packages stand-in reports.
namespace TestHost
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using GamesHub.Contracts;
    using Microsoft.Xna.Framework.GamerServices;

    internal static partial class Phone
    {
        /// <summary>Waits until a message box with this text has been shown.</summary>
        public static Task ShownBox(string text)
        {
            return Until(() => Guide.Shown.Contains(text), "a box said: " + text);
        }

        /// <summary>Taps, as the user does, the button the page's named list shows for this item (on the UI thread).</summary>
        public static void TapItem(FrameworkElement page, string list, object item)
        {
            Buttons((DependencyObject)page.FindName(list)).Single(b => b.DataContext == item).PerformClick();
        }

        private static IEnumerable<Button> Buttons(DependencyObject parent)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                foreach (Button button in Buttons(child).Prepend(child as Button).Where(b => b != null))
                {
                    yield return button;
                }
            }
        }
    }

    /// <summary>
    /// The app's information (App implements it in 002): not in Kids Corner unless set; an exit is
    /// kept.
    /// </summary>
    internal sealed class AppInfoDouble : IAppInfo
    {
        public TaskCompletionSource<bool> Exited { get; } = new TaskCompletionSource<bool>();

        public bool InKidsCorner { get; set; }

        public string VersionText => "1.0";

        public void ExitApplication() => this.Exited.TrySetResult(true);
    }

    /// <summary>
    /// Keeps the package launches the installed-packages stand-in writes to the trace.
    /// </summary>
    internal sealed class LaunchListener : TraceListener
    {
        private readonly List<string> launches = new List<string>();

        public string[] All
        {
            get
            {
                lock (this.launches)
                {
                    return this.launches.ToArray();
                }
            }
        }

        public int Count => this.All.Length;

        /// <summary>Waits for the launch numbered <paramref name="count"/> (from 1) and returns it.</summary>
        public async Task<string> Next(int count)
        {
            for (int i = 0; i < 400; i++)
            {
                string[] all = this.All;
                if (all.Length >= count)
                {
                    return all[count - 1];
                }

                await Task.Delay(50);
            }

            throw new TimeoutException("No package was launched.");
        }

        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            if (message != null && message.StartsWith("Package.Launch ", StringComparison.Ordinal))
            {
                lock (this.launches)
                {
                    this.launches.Add(message.Substring("Package.Launch ".Length));
                }
            }
        }
    }
}

// What the GamesHub test projects' phones share beyond TestHost.cs: a fresh data folder, the sign-in
// state, a tap on a list's item, the texts and elements a page shows, and the package launches the installed-packages stand-in reports.
namespace TestHost
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using Microsoft.Xna.Framework.GamerServices;

    internal static partial class Phone
    {
        public const string SignInState = "GAMESHUB_SIGNIN_STATE";

        static Phone()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), typeof(Phone).Assembly.GetName().Name + "-" + Guid.NewGuid().ToString("N")));
            StartServer();
            Trace.Listeners.Add(Launches);
        }

        /// <summary>Gets the package launches the installed-packages stand-in writes to the trace.</summary>
        public static LaunchListener Launches { get; } = new LaunchListener();

        /// <summary>Sets the sign-in state the native stand-in reports from now on.</summary>
        public static void SetSignInState(string state)
        {
            Environment.SetEnvironmentVariable(SignInState, state);
        }

        /// <summary>Waits until a message box with this text has been shown.</summary>
        public static Task ShownBox(string text)
        {
            return Until(() => Guide.Shown.Contains(text), "a box said: " + text);
        }

        /// <summary>Taps, as the user does, the button the page's named list shows for this item (on the UI thread).</summary>
        public static void TapItem(FrameworkElement page, string list, object item)
        {
            Elements<Button>((DependencyObject)page.FindName(list)).Single(b => b.DataContext == item).PerformClick();
        }

        /// <summary>What the page's named texts show (on the UI thread).</summary>
        public static string[] Texts(FrameworkElement page, params string[] names)
        {
            return names.Select(n => ((TextBlock)page.FindName(n)).Text).ToArray();
        }

        /// <summary>The elements of this type within an element, in tree order (on the UI thread).</summary>
        public static IEnumerable<T> Elements<T>(DependencyObject parent)
            where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                foreach (T element in Elements<T>(child).Prepend(child as T).Where(e => e != null))
                {
                    yield return element;
                }
            }
        }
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

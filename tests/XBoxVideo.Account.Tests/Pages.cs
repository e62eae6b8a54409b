namespace XBoxVideo.Tests
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using BrataLio.BaseUI;
    using XBoxVideo.Views;
    using XBoxVideo.WP;

    /// <summary>
    /// The phone's part for the account pages: the frame at the app's first page, the view the
    /// frame shows, taps on a view's buttons, and the message boxes shown (they print their text).
    /// </summary>
    public sealed partial class VideoApp
    {
        public static BaseUserControl View
        {
            get
            {
                var page = ((App)Application.Current).RootFrame.Content as BasePage;
                return page == null ? null : page.View;
            }
        }

        /// <summary>Sends the frame to the first page (home) once, as the phone does.</summary>
        public static void AtFirstPage()
        {
            var frame = ((App)Application.Current).RootFrame;
            if (frame.Content == null)
            {
                Main.Dispatcher.BeginInvoke(() => frame.Navigate(new Uri("/BasePage.xaml", UriKind.Relative)));
                Wait(() => View != null);
            }
        }

        /// <summary>Waits until the frame shows a view of type <typeparamref name="T"/>.</summary>
        public static T Shows<T>()
            where T : BaseUserControl
        {
            Wait(() => View is T);
            return (T)View;
        }

        public static void Tap(BaseUserControl view, string button)
        {
            Main.Dispatcher.BeginInvoke(() => ((ButtonBase)view.FindName(button)).PerformClick());
        }

        /// <summary>Runs <paramref name="act"/> and waits until a message box shows <paramref name="text"/>.</summary>
        public static void ShowsMessage(string text, Action act)
        {
            var shown = new StringWriter();
            var writer = TextWriter.Synchronized(shown);
            TextWriter console = Console.Out;
            Console.SetOut(writer);
            try
            {
                act();
                Wait(() =>
                {
                    lock (writer)
                    {
                        return shown.ToString().Contains("MessageBox: " + text);
                    }
                });
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}

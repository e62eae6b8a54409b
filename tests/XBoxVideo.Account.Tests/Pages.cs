namespace XBoxVideo.Tests
{
    using System;
    using System.Windows;
    using BrataLio.BaseUI;

    /// <summary>
    /// The phone's part for the account pages: the view the frame shows and the message boxes shown.
    /// </summary>
    public sealed partial class VideoApp
    {
        /// <summary>Waits until the frame shows a view of type <typeparamref name="T"/>.</summary>
        public static T Shows<T>()
            where T : BaseUserControl
        {
            T view = null;
            Wait(() => (view = CurrentPage.View as T) != null);
            return view;
        }

        /// <summary>Runs <paramref name="act"/> and waits until a message box shows <paramref name="text"/>.</summary>
        public static void ShowsMessage(string text, Action act)
        {
            lock (MessageBox.Shown)
            {
                MessageBox.Shown.Clear();
            }

            act();
            ShownMessage(text);
        }
    }
}

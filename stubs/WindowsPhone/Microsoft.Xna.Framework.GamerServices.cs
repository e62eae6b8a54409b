// Stands in for the Windows Phone platform's XNA Microsoft.Xna.Framework.GamerServices.Guide message
// box: it prints the caption, text and buttons, and answers with the button index named by the
// environment variable WP_MESSAGEBOX_ANSWER (default: the focused button), or by Guide.Answer
// when a host sets it (a negative answer is a dismissal with the back key). As a tap on the phone,
// the answer comes after the UI thread's current step, its callback on a pool thread. The same setting
// answers the platform's other message boxes (WindowsPhone.MessageBoxAnswer).
namespace Microsoft.Xna.Framework.GamerServices
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    public enum MessageBoxIcon
    {
        None = 0,
        Error = 1,
        Warning = 2,
        Alert = 3,
    }

    public static class Guide
    {
        private static readonly object Gate = new object();

        private static bool isVisible;

        /// <summary>Gets a value indicating whether a message box is shown.</summary>
        public static bool IsVisible
        {
            get
            {
                lock (Gate)
                {
                    return isVisible;
                }
            }
        }

        /// <summary>Gets or sets (host side) the button index the next boxes answer with; null uses WP_MESSAGEBOX_ANSWER or the focused button.</summary>
        public static int? Answer { get; set; }

        /// <summary>Gets (host side) the text of every box shown, in order.</summary>
        public static IList<string> Shown { get; } = new List<string>();

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            List<string> buttonList = buttons != null ? buttons.ToList() : new List<string>();
            if (buttonList.Count < 1 || buttonList.Count > 2)
            {
                throw new ArgumentException("A message box has one or two buttons.", "buttons");
            }

            lock (Gate)
            {
                if (isVisible)
                {
                    throw new InvalidOperationException("A message box is already shown.");
                }

                isVisible = true;
                Shown.Add(text);
            }

            Console.WriteLine("Message box: {0}: {1} [{2}]", title, text, string.Join(" | ", buttonList));
            int answer = Answer ?? WindowsPhone.MessageBoxAnswer.Button(focusButton);
            int? result = answer >= 0 && answer < buttonList.Count ? answer : null;
            MessageBoxResult asyncResult = new MessageBoxResult(state, result);
            System.Windows.Deployment.Current.Dispatcher.BeginInvoke(() => Task.Run(() =>
            {
                lock (Gate)
                {
                    isVisible = false;
                }

                asyncResult.Complete();
                if (callback != null)
                {
                    callback(asyncResult);
                }
            }));

            return asyncResult;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            MessageBoxResult box = result as MessageBoxResult;
            if (box == null)
            {
                throw new ArgumentException("The result is not a message box's.", "result");
            }

            box.AsyncWaitHandle.WaitOne();
            return box.Button;
        }

        private sealed class MessageBoxResult : IAsyncResult
        {
            private readonly ManualResetEvent done = new ManualResetEvent(false);

            internal MessageBoxResult(object state, int? button)
            {
                this.AsyncState = state;
                this.Button = button;
            }

            public object AsyncState { get; private set; }

            public WaitHandle AsyncWaitHandle
            {
                get { return this.done; }
            }

            public bool CompletedSynchronously
            {
                get { return false; }
            }

            public bool IsCompleted { get; private set; }

            internal int? Button { get; private set; }

            internal void Complete()
            {
                this.IsCompleted = true;
                this.done.Set();
            }
        }
    }
}

namespace WindowsPhone
{
    using System;
    using System.Globalization;

    /// <summary>The setting WP_MESSAGEBOX_ANSWER: the index of the button every message box answers with (0 the first, OK or left; 1 the second, Cancel or right).</summary>
    internal static class MessageBoxAnswer
    {
        internal static int Button(int defaultButton)
        {
            int configured;
            string setting = Environment.GetEnvironmentVariable("WP_MESSAGEBOX_ANSWER");
            return int.TryParse(setting, NumberStyles.Integer, CultureInfo.InvariantCulture, out configured) ? configured : defaultButton;
        }
    }
}

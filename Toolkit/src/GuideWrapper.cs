namespace Toolkit
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework.GamerServices;

    /// <summary>
    /// Shows message boxes through the phone's Guide one at a time: a box asked for while another is
    /// shown waits in a queue until <see cref="Dequeue"/> shows it.
    /// </summary>
    public static class GuideWrapper
    {
        private static readonly Queue<Action> Pending = new Queue<Action>();

        private static readonly object Gate = new object();

        /// <summary>
        /// Gets the number of boxes waiting to be shown.
        /// </summary>
        public static int QueueLength
        {
            get
            {
                lock (Gate)
                {
                    return Pending.Count;
                }
            }
        }

        /// <summary>
        /// Shows a message box now, or queues it when one is already shown.
        /// </summary>
        public static void BeginShowMessageBox(string caption, string text, List<string> buttons, int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Action show = () => Guide.BeginShowMessageBox(caption, text, buttons, focusButton, icon, callback, state);
            lock (Gate)
            {
                if (Guide.IsVisible || Pending.Count > 0)
                {
                    Pending.Enqueue(show);
                    return;
                }
            }

            show();
        }

        /// <summary>
        /// Gets the index of the button chosen, or null when the box was dismissed.
        /// </summary>
        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return Guide.EndShowMessageBox(result);
        }

        /// <summary>
        /// Shows the next queued box (it stays queued while a box is still shown).
        /// </summary>
        public static void Dequeue()
        {
            Action show;
            lock (Gate)
            {
                if (Pending.Count == 0 || Guide.IsVisible)
                {
                    return;
                }

                show = Pending.Dequeue();
            }

            show();
        }
    }
}

/*
 * Shows modal message boxes through the wrapped Guide API and turns the button the user picks into
 * a Task<bool>. The public Show overloads build a button list and a rule for reading the chosen
 * index, then pass both to ShowInternal. ShowInternal asks CanShowMessage for a completion source,
 * which limits High and Informational boxes to one pending box each, held in static fields shared
 * by every instance. The Guide callback releases that slot on the UI thread, dequeues any waiting
 * Guide request, and completes the task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHub.Resource;
using Microsoft.Xna.Framework.GamerServices;
using Toolkit;
using Toolkit.Common;
using MsgBoxImpl = Toolkit.GuideWrapper;

namespace GamesHub.Shell
{
    public class MessageBoxManager : IMessageBoxManager
    {
        private const string ComponentName = "MessageBoxManager";

        private const string WhiteSpaceString = " ";

        private const bool MessageBoxDefaultReturnValue = false;

        /// <summary>
        /// Holds the pending Informational box; null means none is open, and a non-null value makes
        /// later Informational requests return false.
        /// </summary>
        private static TaskCompletionSource<bool> informationalCompletionSource;

        /// <summary>
        /// Holds the pending High box; while set, it blocks both High and Informational requests.
        /// </summary>
        private static TaskCompletionSource<bool> highImportanceCompletionSource;

        public async Task<bool> Show(string messageBoxText, string caption, string buttonText, MessageBoxPriority priority)
        {
            List<string> buttonTextList = new List<string>
            {
                buttonText
            };

            // A single button is just an acknowledgement, so any outcome, including a dismissed
            // box with no index, counts as true.
            return await this.ShowInternal(messageBoxText, caption, buttonTextList, priority, (result) => true);
        }

        public async Task<bool> Show(string messageBoxText, string caption, string option1Text, string option2Text, MessageBoxPriority priority)
        {
            List<string> buttonTextList = new List<string>
            {
                option1Text,
                option2Text
            };

            // True only when the first option (index 0) is chosen; the second option or a
            // dismissed box (null index) gives false.
            return await this.ShowInternal(messageBoxText, caption, buttonTextList, priority, result => result.HasValue && result.Value == 0);
        }

        public async Task<bool> ShowForChildAccount(Action nonChildAction, string messageTitle, string message, Func<bool> additionalChildTest = null)
        {            
            if (nonChildAction == null)
            {
                throw new ArgumentNullException("nonChildAction");
            }

            // The box is shown only to a parentally controlled gamer, and only when
            // additionalChildTest is either missing or returns true.
            if (!Container.Instance.CurrentGamer().Gamer.IsParentallyControlled ||
                (additionalChildTest != null && !additionalChildTest.Invoke()))
            {
                try
                {
                    nonChildAction();
                }
                catch(Exception)
                {
                    // Do not propagate exception.
                }

                // False here means no message was shown, whether or not nonChildAction succeeded.
                return false;
            }

            // The box goes through the container's registered manager at Informational priority,
            // so it returns false without showing if another Informational or High box is pending.
            bool blMessageBoxResult = await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(
                message, 
                messageTitle, 
                Resource.Resource.MessageBox_OKButtonText, 
                MessageBoxPriority.Informational);

            return blMessageBoxResult;
        }

        public async Task<bool> ShowNetworkNotAvailable()
        {
            return await this.Show(
                Resource.Resource.NetworkUnavailableNotification, 
                Resource.Resource.NetworkUnavailableNotificationTitle, 
                Resource.Resource.MessageBox_OKButtonText, 
                MessageBoxPriority.Informational);
        }

        private static void Sanitize(ref string text)
        {
            // Only the caption is passed through here, so a null or empty caption becomes a single
            // space before it reaches the Guide.
            if (string.IsNullOrEmpty(text))
            {
                text = WhiteSpaceString;
            }
        }

        private static void ResetCompletionSourceAndDequeue(MessageBoxPriority priority, TaskCompletionSource<bool> completionSource)
        {
            // Slot clearing and dequeuing run on the UI thread, so they happen after the callback
            // returns rather than within it.
            Container.Instance.ThreadManager().UIThreadPost(
                () =>
                {
                    if (priority == MessageBoxPriority.High)
                    {
                        highImportanceCompletionSource = null;
                    }
                     
                    if (priority == MessageBoxPriority.Informational)
                    {
                        informationalCompletionSource = null;
                    }
                        
                    completionSource = null;
                     
                    // Another queued Guide request is started only after this box has released its
                    // slot.
                    if (GuideWrapper.QueueLength > 0)
                    {
                        GuideWrapper.Dequeue();
                    }
                });
        }

        private static bool CanShowMessage(MessageBoxPriority priority, out TaskCompletionSource<bool> completionSource)
        {
            switch (priority)
            {
                // Default boxes never take a slot, so any number of them can run at the same time.
                case MessageBoxPriority.Default:
                    completionSource = new TaskCompletionSource<bool>();
                    break;

                case MessageBoxPriority.High:
                    // High ignores a pending Informational box; the two can be open together.
                    if (highImportanceCompletionSource != null)
                    {
                        completionSource = null;
                    }
                    else
                    {
                        highImportanceCompletionSource = new TaskCompletionSource<bool>();
                        completionSource = highImportanceCompletionSource;
                    }
                    break;

                case MessageBoxPriority.Informational:
                    // Example: while a High box is open, an Informational request lands here and
                    // is refused.
                    if (informationalCompletionSource != null || highImportanceCompletionSource != null)
                    {
                        completionSource = null;
                    }
                    else
                    {
                        informationalCompletionSource = new TaskCompletionSource<bool>();
                        completionSource = informationalCompletionSource;
                    }
                    break;

                default:
                    // An unrecognised priority is always refused.
                    completionSource = null;
                    break;
            }

            return completionSource != null;
        }

        /// <summary>
        /// Returns false at once when CanShowMessage refuses. Otherwise it waits until the user
        /// closes the box and returns interpretResult applied to the chosen button index.
        /// </summary>
        private async Task<bool> ShowInternal(string messageBoxText, string caption, List<string> buttonTextList, MessageBoxPriority priority, Func<int?, bool> interpretResult)
        {
            AsyncCallback callback = null;
            Sanitize(ref caption);
            TaskCompletionSource<bool> completionSource;
            if (CanShowMessage(priority, out completionSource))
            {
                if (callback == null)
                {
                    callback = delegate(IAsyncResult ar)
                    {
                        var messageBoxResult = MsgBoxImpl.EndShowMessageBox(ar);
                        // The slot is freed before the caller wakes, so a box it shows next is not refused.
                        ResetCompletionSourceAndDequeue(priority, completionSource);
                        completionSource.TrySetResult(interpretResult(messageBoxResult));
                    };
                }

                // The box has no icon and button 0 as its default; the callback runs when the user
                // closes it.
                MsgBoxImpl.BeginShowMessageBox(caption, messageBoxText, buttonTextList, 0, MessageBoxIcon.None, callback, null);

                bool result = await completionSource.Task;
                return result;
            }
            
            return false;
        }
    }
}

/*
 * Shows and hides a single blocking wait overlay through the shell, with all work posted to the UI
 * thread so the shared isOverlayShowing flag is touched only there. ShowBlockingWait sets the
 * flag, hides the network status indicator, optionally waits, then shows the overlay only if
 * HideBlockingWait has not cleared the flag meanwhile. When the shell throws
 * NotSupportedException, the overlay is shown again once, from the shell's ReadyToShowDialogs
 * event.
 */
using System;
using System.Threading.Tasks;
using Toolkit;
using Toolkit.Common;
using GamesHub.Contracts;

namespace GamesHub.View
{
    /// <summary>
    /// Implementation of IUiInterrupt to present UI Blocking Wait
    /// and other such interruptions.
    /// </summary>
    public class UiInterruptService : IUiInterruptService
    {
        private const string ComponentName = Contracts.NameConstants.UiInterruptService;

        private BlockingWaitOverlay blockingWaitOverlay;

        /// <summary>
        /// Created on first use and then reused, so every show puts up the same overlay instance.
        /// </summary>
        private BlockingWaitOverlay BlockingWaitOverlay
        {
            get
            {
                if (blockingWaitOverlay == null)
                {
                    blockingWaitOverlay = new BlockingWaitOverlay();
                }
                return blockingWaitOverlay;
            }
        }

        private bool isOverlayShowing;

        public void ShowBlockingWait(string message, int showOverlayDelayInMiliseconds)
        {
            Toolkit.Common.Container.Instance.ThreadManager().UIThreadPost(async () =>
            {
                // A second call while one is pending or shown is ignored, so its message is
                // dropped.
                if (isOverlayShowing)
                {
                    return;
                }
                isOverlayShowing = true;
                Toolkit.Common.Container.Instance.NetworkStatusIndicator().UpdateVisibility(false);
                // HideBlockingWait during this delay clears the flag, so the check below skips the
                // overlay; e.g. a 500 ms delay with a hide at 200 ms shows nothing.
                if (showOverlayDelayInMiliseconds > 0)
                {
                    await Task.Delay(showOverlayDelayInMiliseconds);
                }
                if (isOverlayShowing)
                {
                    BlockingWaitOverlay.Text = message;
                    try
                    {
                        Toolkit.Common.Container.Instance.Shell().ShowOverlay(BlockingWaitOverlay);
                    }
                    catch (NotSupportedException)
                    {
                        Toolkit.Common.Container.Instance.Shell().ReadyToShowDialogs += UiInterruptService_ReadyToShowDialogs;
                    }
                }
            });
        }

        public void HideBlockingWait()
        {
            Toolkit.Common.Container.Instance.ThreadManager().UIThreadPost(() =>
            {
                isOverlayShowing = false;
                Toolkit.Common.Container.Instance.NetworkStatusIndicator().UpdateVisibility(true);
                Toolkit.Common.Container.Instance.Shell().CloseOverlay();
            });
        }

        void UiInterruptService_ReadyToShowDialogs(object sender, EventArgs e)
        {
            Toolkit.Common.Container.Instance.ThreadManager().UIThreadPost(() =>
            {
                // Unsubscribing first keeps the handler one-shot; a second NotSupportedException
                // is swallowed rather than re-registered.
                Toolkit.Common.Container.Instance.Shell().ReadyToShowDialogs -= UiInterruptService_ReadyToShowDialogs;
                if (isOverlayShowing)
                {
                    try
                    {
                        Toolkit.Common.Container.Instance.Shell().ShowOverlay(this.BlockingWaitOverlay);
                    }
                    catch (NotSupportedException)
                    {
                    }
                }
            });
        }
    }
}

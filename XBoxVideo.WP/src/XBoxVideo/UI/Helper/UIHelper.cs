/*
 * Navigation and dialog helpers for the frame at
 * MainVMBase.InstanceBase.AppInstance.CurrentNavigation, plus handling of the update overlay and
 * network checks. Going home works one of two ways. It rewinds the back stack to a bare BasePage
 * entry and goes back. If no such entry exists, it navigates forward to the home request and drops
 * the page just left. Back navigations attach a one-shot Navigated handler that detaches itself
 * and calls HomePageTransition on the arriving page. UpdateBackEntryIfExits blanks back-stack
 * entries, and RemoveBackEntryNeedsSkip later removes blank entries from the top.
 */
using System;
using System.Linq;
using System.Windows.Navigation;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using XBoxVideo.ViewModel;
using XBoxVideo.Views;

namespace XBoxVideo.UI.Helper
{
    public class UIHelper
    {
        /// <summary>
        /// Raised with a null sender and null arguments every time the network-check message box is
        /// dismissed, whichever button closed it.
        /// </summary>
        public static event EventHandler<DismissedEventArgs> DismissedEvent;

        /// <summary>
        /// True from just after the network-check box is shown until its Dismissed handler runs.
        /// </summary>
        public static bool IsNetworkCheckCustomMessageBoxOpened { get; private set; }

        public static void NavigateHome()
        {
            try
            {
                NavigatedEventHandler handler = null;
                // With an empty back stack there is nothing to rewind, so home is reached by a
                // forward navigation instead.
                if (MainVMBase.InstanceBase.AppInstance.CurrentNavigation.BackStack.Count() == 0)
                {
                    HandleHomeNavigation();
                    return;
                }
                // One-shot handler: it unsubscribes itself on the first Navigated event, so later
                // navigations do not replay the home transition.
                handler = (s, e) =>
                    {
                        MainVMBase.InstanceBase.AppInstance.CurrentNavigation.Navigated -= handler;
                        (e.Content as BasePage).HomePageTransition();
                    };
                // Pops entries until the newest one is exactly "/BasePage.xaml" with no query
                // string. For example, if two other pages sit above that entry, two entries are
                // removed. If the stack runs out, the forward home navigation is used instead.
                while (true)
                {
                    if (MainVMBase.InstanceBase.AppInstance.CurrentNavigation.BackStack.Count() == 0)
                    {
                        HandleHomeNavigation();
                        return;
                    }
                    //Bug: 1796 handling app bar back navigations other than detail page and search page
                    if (MainVMBase.InstanceBase.AppInstance.CurrentNavigation.BackStack.First().Source.OriginalString !=
                        "/" + typeof(BasePage).Name + ".xaml")
                    {
                        MainVMBase.InstanceBase.AppInstance.CurrentNavigation.RemoveBackEntry();
                        continue;
                    }
                    break;
                }
                //BasePage.IsLoaded should be false to continue from the BasePage instead of adding two BasePage instances into the stack.
                BasePage.IsLoaded = false;
                // The handler is attached before GoBack so that it receives the Navigated event
                // the GoBack produces.
                MainVMBase.InstanceBase.AppInstance.CurrentNavigation.Navigated += handler;
                BasePage.HandleBackNavigation();
                MainVMBase.InstanceBase.AppInstance.CurrentNavigation.GoBack();
            }
            catch (Exception exception)
            {
                // Any exception here is passed to Unhandled and not rethrown to the caller.
                exception.Unhandled();
            }
        }

        private static void HandleHomeNavigation()
        {
            NavigatedEventHandler handler = null;
            // After the forward navigation completes, this removes the newest back entry, which is
            // the page just left, so Back from home does not return to it.
            handler = (s, e) =>
                {
                    MainVMBase.InstanceBase.AppInstance.CurrentNavigation.Navigated -= handler;
                    //Bug: 1796 handling app bar back navigations other than detail page and search page
                    MainVMBase.InstanceBase.AppInstance.CurrentNavigation.RemoveBackEntry();
                };
            var source = MainVMBase.InstanceBase.AppInstance.CurrentNavigation.CurrentSource.OriginalString;
            // Already on "/BasePage.xaml", either bare or with the home request id: nothing to do,
            // and the handler is never attached.
            if (source == ("/" + typeof(BasePage).Name + ".xaml") ||
                source ==
                ("/" + typeof(BasePage).Name + ".xaml?id=" + ServiceRequestIds.HomeRequest))
            {
                return;
            }
            MainVMBase.InstanceBase.AppInstance.CurrentNavigation.Navigated += handler;
            // The service registered under the home id is used if it is a HomePageRequest.
            // Otherwise a new one is created and added to the factory before navigating to that
            // id.
            var service =
                MainVMBase.InstanceBase.ServiceFactory.GetService(ServiceRequestIds.HomeRequest) as HomePageRequest;
            if (service == null)
            {
                service = new HomePageRequest(ServiceRequestIds.HomeRequest);
                MainVMBase.InstanceBase.ServiceFactory.AddService(service);
            }
            MainVMBase.InstanceBase.Navigate(ServiceRequestIds.HomeRequest);
        }

        /// <summary>
        /// Blanks, rather than removes, every back entry whose source string equals id by giving it
        /// an empty relative Uri. RemoveBackEntryNeedsSkip removes such entries once they reach the
        /// top of the stack.
        /// </summary>
        public static void UpdateBackEntryIfExits(string id)
        {
            foreach (var item in MainVMBase.InstanceBase.AppInstance.CurrentNavigation.BackStack)
            {
                if (item.Source.OriginalString != id) continue;
                item.Source = new Uri("", UriKind.Relative);
            }
        }

        public static void RemoveBackEntryNeedsSkip()
        {
            // A null frame ends the loop at once. Otherwise only blank entries at the top are
            // removed, stopping at the first non-blank entry or an empty stack, so blank entries
            // deeper down stay.
            while (MainVMBase.InstanceBase.AppInstance.CurrentNavigation != null)
            {
                if (MainVMBase.InstanceBase.AppInstance.CurrentNavigation.BackStack.Count() == 0)
                {
                    break;
                }
                var backStackEntry = MainVMBase.InstanceBase.AppInstance.CurrentNavigation.BackStack.First();
                if (backStackEntry.Source.OriginalString != "")
                {
                    break;
                }
                MainVMBase.InstanceBase.AppInstance.CurrentNavigation.RemoveBackEntry();
            }
        }

        public static bool HandleUpgradePopupBackKeyPress()
        {
            var isHandled = false;
            // Returns true only while the update overlay is shown. A medium-block update is
            // cancelled through MediumBlockUpdate_CancelAction; any other update exits the
            // application.
            if (MainViewModel.Instance.IsUpdateOverlayPopsUp)
            {
                if (MainViewModel.Instance.IsMediumBlockUpdateRequired)
                {
                    UIHelper.MediumBlockUpdate_CancelAction();
                }
                else
                {
                    MainViewModel.Instance.ExitApplication();
                }
                isHandled = true;
            }
            return isHandled;
        }

        public static void MediumBlockUpdate_CancelAction()
        {
            if (MainViewModel.Instance.IsAuthenticated)
            {
                // The logout is queued on the dispatcher, so the overlay flags and system tray
                // below change before it runs. The lambda ignores its string argument.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
                {
                    MainViewModel.Instance.AuthenticationHelper.LogoutAndGetTicket();
                    MainViewModel.Instance.IsAuthenticated = false;
                }), new object[] { "" });
            }

            MainViewModel.Instance.IsBlankOverlayOpen = false;
            MainViewModel.Instance.IsUpdateOverlayPopsUp = false;
            SystemTray.IsVisible = true;
        }

        public static void HandleBackNavigation()
        {
            // Without a back entry this does nothing. Otherwise it repeats the final steps of
            // NavigateHome, using the named handler below.
            if (MainVMBase.InstanceBase.AppInstance.CurrentNavigation.CanGoBack)
            {
                //BasePage.IsLoaded should be false to continue from the BasePage instead of adding two BasePage instances into the stack.
                BasePage.IsLoaded = false;
                MainVMBase.InstanceBase.AppInstance.CurrentNavigation.Navigated += CurrentNavigation_Navigated;
                BasePage.HandleBackNavigation();
                MainVMBase.InstanceBase.AppInstance.CurrentNavigation.GoBack();
            }
        }

        private static void CurrentNavigation_Navigated(object sender, NavigationEventArgs e)
        {
            // Detaching first makes the handler run once per HandleBackNavigation call; a page
            // that is not a BasePage gets no transition.
            MainVMBase.InstanceBase.AppInstance.CurrentNavigation.Navigated -= CurrentNavigation_Navigated;
            var page = e.Content as BasePage;
            if (page != null)
            {
                page.HomePageTransition();
            }
        }

        /// <summary>
        /// A free order from a details page has ended: the overlay it opened closes, and a refused
        /// order says so. An ordered title shows as owned once the page's
        /// PurchaseHistoryHelper_DownloadCompleted has run.
        /// </summary>
        /// <param name="isOrdered">whether the service took the order</param>
        /// <param name="answer">the service's answer, or its error</param>
        public static void FreeVideoOrdered(bool isOrdered, string answer)
        {
            // The body is queued to the dispatcher, so the overlay closes, and any error is shown,
            // only after this call has returned.
            MainViewModel.Instance.Dispatcher.BeginInvoke(() =>
            {
                MainViewModel.Instance.IsOverlayOpen = false;
                if (!isOrdered)
                {
                    ExceptionHandler.HandleError_DefaultErrorMessageEnabled(answer);
                }
            });
        }

        public static void NetworkAvailabilityCheck(string caption, string message, Action callback = null)
        {
            // The result arrives through a callback. When online, callback runs right away; when
            // offline, it waits until a Retry succeeds.
            MainViewModel.Instance.GetNetworkAvailability(isInternetAvailable =>
            {
                if (!isInternetAvailable)
                {
                    var messageBox = new CustomMessageBox
                    {
                        Caption = caption,
                        Message = message,
                        LeftButtonContent =
                            MainViewModel.Instance.GetStringResource("WP8_VIDEO_RetryText"),
                        RightButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_CloseText"),
                    };
                    EventHandler<DismissedEventArgs> dismissedHandler = null;
                    dismissedHandler = (se, arg1) =>
                    {
                        IsNetworkCheckCustomMessageBoxOpened = false;

                        // The left button is Retry and starts a fresh network check instead of
                        // running callback directly.
                        if (arg1.Result == CustomMessageBoxResult.LeftButton)
                        {
                            MainViewModel.Instance.GetNetworkAvailability(isNetworkAvailable =>
                            {
                                if (isNetworkAvailable)
                                {
                                    if (callback != null)
                                    {
                                        callback.Invoke();
                                    }
                                    return;
                                }
                                // A second failure shows the box again with the caller's callback.
                                NetworkAvailabilityCheck(caption, message, callback);
                            });
                        }
                        else if (arg1.Result == CustomMessageBoxResult.RightButton)
                        {
                            messageBox.Dismiss();
                        }
                        // The event fires on every dismissal, for Retry as well as Close.
                        if (DismissedEvent != null)
                        {
                            DismissedEvent(null, null);
                        }
                        // The handler detaches itself, so each box's handler runs only once.
                        messageBox.Dismissed -= dismissedHandler;
                    };
                    messageBox.Dismissed += dismissedHandler;
                    messageBox.Show();
                    IsNetworkCheckCustomMessageBoxOpened = true;
                    return;
                }
                if (callback != null)
                {
                    callback.Invoke();
                }
            });
        }
    }
}

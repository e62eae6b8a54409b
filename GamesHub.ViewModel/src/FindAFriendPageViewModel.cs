#region Using Directives

using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using Toolkit.Common;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHub.Resource;

using ContainerExtensions = GamesHub.Model.ContainerExtensions;

#endregion

namespace GamesHub.ViewModel
{
    using Resource = GamesHub.Resource.Resource;

    [DataContract(Namespace = "")]
    public class FindAFriendPageViewModel : ViewModelBase
    {
        // Constant Data
        private const string ComponentName = "FindAFriendViewModel";

        // Constant values
        private const int OverlayShowDelayInMilliseconds = 900;

        // Page Fields
        private string gamerTag;
        /// <summary>
        /// Drives whether the page accepts input. It is cleared when a search starts and set again
        /// after an error box is dismissed or on activation.
        /// </summary>
        private bool isUserInputNeeded;
        private ICommand search;
        /// <summary>
        /// Set on deactivation so a search that finishes after the user leaves the page does not
        /// navigate.
        /// </summary>
        private bool isRequestCancelled;

        public FindAFriendPageViewModel() 
            : base(false)
        {
        }

        [DataMember]
        public string GamerTag
        {
            get { return this.gamerTag; }
            set { this.SetPropertyValue(ref this.gamerTag, value); }
        }

        public bool IsUserInputNeeded
        {
            get { return this.isUserInputNeeded; }
            set { this.SetPropertyValue(ref this.isUserInputNeeded, value); }
        }

        public ICommand Search
        {
            get
            {
                return this.search ??
                       (this.search = new DelegateCommand(p => this.PerformFindFriendRequest(), null));
            }
        }

        /// <summary>
        /// Reactivation re-enables input and clears any cancellation left by an earlier
        /// deactivation.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            this.IsUserInputNeeded = true;
            this.isRequestCancelled = false;
        }

        public override void DeActivate()
        {
            base.DeActivate();

            this.isRequestCancelled = true;
        }

        /// <summary>
        /// async void: exceptions that escape here cannot be observed by the caller, which is why
        /// the network work is wrapped in try/catch.
        /// </summary>
        public async void PerformFindFriendRequest()
        {
            Func<Task<bool>> searchTask = null;
            ServiceErrorDetails serviceErrorDetails;

            bool foundGamer = false;
            int? generalExceptionErrorCode = null;

            // Input is disabled before validation; every failure path goes through
            // PresentErrorBox, which enables it again.
            this.IsUserInputNeeded = false;

            if (!this.CanSendRequest())
            {
                await this.PresentErrorBox(Resource.FindAFriendPage_InvalidGamerTagMessage, Resource.FindAFriendPage_InvalidGamerTagMessageTitle);
            }
            else if (!this.IsNetworkAvailable)
            {
                await this.PresentErrorBox(Resource.NetworkUnavailableNotification, Resource.NetworkUnavailableNotificationTitle);                
            }
            else
            {
                // Store the error code so we can log it, but only if we throw an exception (if
                // an exception isn't thrown we won't know what the error code was).

                serviceErrorDetails = new ServiceErrorDetails();

                try
                {
                    // The overlay is passed a 900 ms delay, so short searches may finish without
                    // it appearing. The finally block always hides it, even on early return.
                    Container.Instance.UIInterruptService().ShowBlockingWait(Resource.FindAFriendPage_SearchingText, OverlayShowDelayInMilliseconds);

                    searchTask = async () =>
                        {
                            var profile = Container.Instance.ModelManagerService().YouProfileManager;

                            try
                            {
                                // First check if the gamer's profile has already been retrieved and is in the cache. If so, 
                                // we don't need to fetch anything down from the network
                                var gamerProfile = profile.GetCurrentData(this.gamerTag);

                                // A cached profile counts as found, so no network call is made.
                                if (gamerProfile != null)
                                {
                                    return true;
                                }
                            
                                // Even when the refresh reports success, the gamer counts as found
                                // only if the profile is then in the cache.
                                bool foundEntry = await profile.RefreshData(this.gamerTag, false, serviceErrorDetails);
                                if (foundEntry)
                                {
                                    return profile.GetCurrentData(this.gamerTag)!=null;
                                }

                                return false;
                            }
                            catch (Exception)
                            {
                                // Don't want to throw if we couldn't find the gamerTag
                                // Team agreed on leaving this empty catch, even though it bothers us
                                // Each ProfileManager throws a different type of exception
                            }

                            // Any exception from the profile manager is treated the same as "not
                            // found".
                            return false;
                        };

                    // The search runs on a worker thread; the flags and navigation afterwards run
                    // back on the awaiting context.
                    foundGamer = await Task.Run(searchTask);

                    // IMPORTANT!!! Check to see if the request is still valid.
                    // This is possible to do if the user backed out of the page. Since this request is running
                    // on a different thread it is possible that an exception haven't been caught causing the app to Crash.
                    if (this.isRequestCancelled)
                    {
                        // Returning here skips the failure message too, but the finally block
                        // still hides the overlay.
                        return;
                    }

                    if (foundGamer)
                    {
                        Container.Instance.Conductor().NavigateToYouProfilePage(this.gamerTag);
                    }
                }
                catch (Exception exception)
                {
                    // The HResult is kept only to choose and fill the generic error message.
                    generalExceptionErrorCode = exception.HResult;

                    // Do not log this exception, as it can be fired upon a normal occurrence, i.e. 404 (Gamertag not found).
                }
                finally
                {
                    Container.Instance.UIInterruptService().HideBlockingWait();
                }

                // Reached on a plain not-found result and on an exception; both show a message,
                // but the cancelled path never gets here.
                if (!foundGamer)
                {
                    await this.ShowSearchFailedMessage(serviceErrorDetails, generalExceptionErrorCode);
                }
            }
        }

        private Task ShowSearchFailedMessage(ServiceErrorDetails serviceErrorDetails, int? generalExceptionErrorCode)
        {
            if (serviceErrorDetails == null)
            {
                throw new ArgumentNullException("serviceErrorDetails");
            }

            string messageBoxMessage, messageBoxTitle;

            // If there was any generic exception, such as a NullReferenceException or ArgumentException,
            // the serviceErrorDetails output from FindFriendRequest would have been null. In that circumstance,
            // show the generic error message box rather than the Gamertag not found message box.
            if (generalExceptionErrorCode != null && serviceErrorDetails.ErrorDetails == null)
            {
                messageBoxTitle = Resource.Error_Header;
                // The error code is formatted into the message with the current UI culture.
                messageBoxMessage = string.Format(
                    CultureInfo.CurrentUICulture, 
                    Resource.Error_Catchall, generalExceptionErrorCode.Value);
            }
            else
            {
                messageBoxTitle = Resource.FindAFriendPage_InvalidGamerTagMessageTitle;
                messageBoxMessage = Resource.FindAFriendPage_InvalidGamerTagMessage;
            }

            return this.PresentErrorBox(messageBoxMessage, messageBoxTitle);
        }

        private async Task PresentErrorBox(string message, string title)
        {
            // A blank message throws, so callers must pass resource text; title is not checked.
            if (string.IsNullOrWhiteSpace(message))
            {
                throw new ArgumentNullException("message");
            }
            
            await Container.Instance
                .MessageBoxManager()
                .Show(
                    message,
                    title,
                    Resource.MessageBox_OKButtonText);

            // Input is enabled again only after the user dismisses the box.
            this.IsUserInputNeeded = true;
        }

        private bool CanSendRequest()
        {
            // A whitespace-only gamer tag is rejected before any network check.
            return !string.IsNullOrWhiteSpace(this.gamerTag);
        }
    }
}

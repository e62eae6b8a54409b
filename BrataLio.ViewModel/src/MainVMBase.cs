using System;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// How the app was started.
    /// </summary>
    public enum AppLaunchMode
    {
        Default,
        FirstLaunch,
        EveryLaunch,
        DeepLink,
        ActivateBuiltMode,
        Unsupported,
        ReadOnly,
        Write
    }

    /// <summary>
    /// The running app as the view models see it: its navigation frame.
    /// </summary>
    public interface IAppInstance
    {
        PhoneApplicationFrame CurrentNavigation { get; }
    }

    /// <summary>
    /// Base of the app's main view model, the one instance every view model reaches through
    /// InstanceBase.
    /// </summary>
    public abstract class MainVMBase : ViewModelBase
    {
        protected MainVMBase()
        {
            InstanceBase = this;
            Dispatcher = Deployment.Current.Dispatcher;
            IsInternetAvailable = IsNetworkOnline;
        }

        public static MainVMBase InstanceBase { get; private set; }

        /// <summary>
        /// True when the app was reactivated with its memory kept (not tombstoned).
        /// </summary>
        public static bool IsAppInstancePreserved { get; set; }

        /// <summary>
        /// True when the app was reactivated after being tombstoned.
        /// </summary>
        public static bool IsFromTombStoning { get; set; }

        public static AppLaunchMode AppLaunchMode { get; set; }

        public Dispatcher Dispatcher { get; set; }

        public ServiceRequestFactory ServiceFactory { get; set; }

        public IAppInstance AppInstance { get; set; }

        public bool IsInternetAvailable { get; set; }

        /// <summary>
        /// True when the phone reports a network.
        /// </summary>
        public bool IsNetworkOnline
        {
            get { return DeviceNetworkInformation.IsNetworkAvailable; }
        }

        public abstract string GetStringResource(string key);

        /// <summary>
        /// Opens the page that shows the result of the request kept under <paramref name="id"/>.
        /// </summary>
        public void Navigate(string id)
        {
            AppInstance.CurrentNavigation.Navigate(new Uri("/BasePage.xaml?id=" + id, UriKind.Relative));
        }

        public void AddServiceAndNavigate(IServiceRequest service)
        {
            ServiceFactory.AddService(service);
            Navigate(service.Id);
        }

        /// <summary>
        /// Opens the terms of use for the account whose ticket the services refused; false when
        /// the app opens none.
        /// </summary>
        public virtual bool OpenTermsOfUse(string msaTicket)
        {
            return false;
        }

        public void HandleError(string error)
        {
            ExceptionHandler.HandleError(error);
        }
    }
}

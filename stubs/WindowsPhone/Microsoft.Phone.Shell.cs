// Stands in for the Windows Phone platform's Microsoft.Phone.Shell namespace (PhoneApplicationService
// with its lifetime events, which a host raises through RaiseLaunching/RaiseActivated/
// RaiseDeactivated/RaiseClosing, its State, idle detection; the application bar interfaces).
namespace Microsoft.Phone.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    public enum IdleDetectionMode
    {
        Enabled = 0,
        Disabled = 1,
    }

    public enum DeactivationReason
    {
        ApplicationAction = 0,
        PowerSaverModeChange = 1,
        ResourcesUnavailable = 2,
        UserAction = 3,
    }

    public enum StartupMode
    {
        Launch = 0,
        Activate = 1,
    }

    public sealed class LaunchingEventArgs : EventArgs
    {
    }

    public sealed class ActivatedEventArgs : EventArgs
    {
        public ActivatedEventArgs(bool isApplicationInstancePreserved)
        {
            this.IsApplicationInstancePreserved = isApplicationInstancePreserved;
        }

        public bool IsApplicationInstancePreserved { get; private set; }
    }

    public sealed class DeactivatedEventArgs : EventArgs
    {
        public DeactivatedEventArgs(DeactivationReason reason)
        {
            this.Reason = reason;
        }

        public DeactivationReason Reason { get; private set; }
    }

    public sealed class ClosingEventArgs : EventArgs
    {
    }

    /// <summary>The application's lifetime: the events the phone raises and the state kept across tombstoning.</summary>
    public class PhoneApplicationService
    {
        private static PhoneApplicationService current;

        private readonly Dictionary<string, object> state = new Dictionary<string, object>();

        public PhoneApplicationService()
        {
            current = this;
            this.StartupMode = StartupMode.Launch;
        }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>Gets the service (the one App.xaml declares; made at first use when there is none).</summary>
        public static PhoneApplicationService Current
        {
            get
            {
                if (current == null)
                {
                    new PhoneApplicationService();
                }

                return current;
            }
        }

        public IDictionary<string, object> State
        {
            get { return this.state; }
        }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public IdleDetectionMode ApplicationIdleDetectionMode { get; set; }

        public StartupMode StartupMode { get; private set; }

        /// <summary>Host side: raises Launching on the UI thread and waits for the handlers.</summary>
        public void RaiseLaunching()
        {
            this.StartupMode = StartupMode.Launch;
            Deployment.Current.Dispatcher.Invoke(() =>
            {
                if (this.Launching != null)
                {
                    this.Launching(this, new LaunchingEventArgs());
                }
            });
        }

        /// <summary>Host side: raises Activated (the instance was kept or was tombstoned) on the UI thread.</summary>
        public void RaiseActivated(bool isApplicationInstancePreserved)
        {
            this.StartupMode = StartupMode.Activate;
            Deployment.Current.Dispatcher.Invoke(() =>
            {
                if (this.Activated != null)
                {
                    this.Activated(this, new ActivatedEventArgs(isApplicationInstancePreserved));
                }
            });
        }

        /// <summary>Host side: raises Deactivated on the UI thread.</summary>
        public void RaiseDeactivated(DeactivationReason reason)
        {
            Deployment.Current.Dispatcher.Invoke(() =>
            {
                if (this.Deactivated != null)
                {
                    this.Deactivated(this, new DeactivatedEventArgs(reason));
                }
            });
        }

        /// <summary>Host side: raises Closing on the UI thread.</summary>
        public void RaiseClosing()
        {
            Deployment.Current.Dispatcher.Invoke(() =>
            {
                if (this.Closing != null)
                {
                    this.Closing(this, new ClosingEventArgs());
                }
            });
        }
    }
}

namespace Microsoft.Phone.Shell
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Media;

    public enum ApplicationBarMode
    {
        Default = 0,
        Minimized = 1,
    }

    public class ApplicationBarStateChangedEventArgs : EventArgs
    {
        public ApplicationBarStateChangedEventArgs(bool isMenuVisible)
        {
            this.IsMenuVisible = isMenuVisible;
        }

        public bool IsMenuVisible { get; private set; }
    }

    public interface IApplicationBarMenuItem
    {
        event EventHandler Click;

        bool IsEnabled { get; set; }

        string Text { get; set; }
    }

    public interface IApplicationBarIconButton : IApplicationBarMenuItem
    {
        Uri IconUri { get; set; }
    }

    public interface IApplicationBar
    {
        event EventHandler<ApplicationBarStateChangedEventArgs> StateChanged;

        bool IsVisible { get; set; }

        double Opacity { get; set; }

        bool IsMenuEnabled { get; set; }

        Color BackgroundColor { get; set; }

        Color ForegroundColor { get; set; }

        ApplicationBarMode Mode { get; set; }

        double DefaultSize { get; }

        double MiniSize { get; }

        IList Buttons { get; }

        IList MenuItems { get; }
    }

    /// <summary>The page's bar: keeps its buttons and menu items.</summary>
    public class ApplicationBar : IApplicationBar
    {
        public ApplicationBar()
        {
            this.IsVisible = true;
            this.IsMenuEnabled = true;
            this.Opacity = 1.0;
            this.Buttons = new ArrayList();
            this.MenuItems = new ArrayList();
        }

        public event EventHandler<ApplicationBarStateChangedEventArgs> StateChanged;

        public bool IsVisible { get; set; }

        public double Opacity { get; set; }

        public bool IsMenuEnabled { get; set; }

        public Color BackgroundColor { get; set; }

        public Color ForegroundColor { get; set; }

        public ApplicationBarMode Mode { get; set; }

        public double DefaultSize
        {
            get { return 72; }
        }

        public double MiniSize
        {
            get { return 30; }
        }

        public IList Buttons { get; private set; }

        public IList MenuItems { get; private set; }

        /// <summary>Host side: opens or closes the menu (raises StateChanged).</summary>
        public void SetMenuVisible(bool isMenuVisible)
        {
            if (this.StateChanged != null)
            {
                this.StateChanged(this, new ApplicationBarStateChangedEventArgs(isMenuVisible));
            }
        }
    }

    public class ApplicationBarMenuItem : IApplicationBarMenuItem
    {
        public ApplicationBarMenuItem()
        {
            this.IsEnabled = true;
        }

        public ApplicationBarMenuItem(string text)
            : this()
        {
            this.Text = text;
        }

        public event EventHandler Click;

        public bool IsEnabled { get; set; }

        public string Text { get; set; }

        /// <summary>Host side: taps the item (raises Click when enabled).</summary>
        public void PerformClick()
        {
            if (this.IsEnabled && this.Click != null)
            {
                this.Click(this, EventArgs.Empty);
            }
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem, IApplicationBarIconButton
    {
        public ApplicationBarIconButton()
        {
        }

        public ApplicationBarIconButton(Uri iconUri)
        {
            this.IconUri = iconUri;
        }

        public Uri IconUri { get; set; }
    }
}

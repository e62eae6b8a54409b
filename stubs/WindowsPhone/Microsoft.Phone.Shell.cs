// Stands in for the Windows Phone platform's Microsoft.Phone.Shell namespace (PhoneApplicationService
// with its lifetime events, which a host raises through RaiseLaunching/RaiseActivated/
// RaiseDeactivated/RaiseClosing, its State (serialized as the phone does when the app is tombstoned),
// idle detection; the application bar interfaces).
namespace Microsoft.Phone.Shell
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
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

        private Dictionary<string, object> state = new Dictionary<string, object>();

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

        /// <summary>
        /// The mode is only stored, and nothing here acts on it. On the platform, Disabled keeps
        /// the phone from locking the screen while the user is idle.
        /// </summary>
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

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

        /// <summary>Host side: raises Activated (the instance was kept, or was tombstoned: its State read back) on the UI thread.</summary>
        public void RaiseActivated(bool isApplicationInstancePreserved)
        {
            this.StartupMode = StartupMode.Activate;
            if (!isApplicationInstancePreserved)
            {
                this.state = Tombstoned(this.state);
            }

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

        /// <summary>A State as a tombstoned app gets it back: written and read by DataContractSerializer.</summary>
        internal static Dictionary<string, object> Tombstoned(IDictionary<string, object> state)
        {
            var serializer = new DataContractSerializer(typeof(Dictionary<string, object>), state.Values.Where(v => v != null).Select(v => v.GetType()).Distinct());
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, new Dictionary<string, object>(state));
                stream.Position = 0;
                return (Dictionary<string, object>)serializer.ReadObject(stream);
            }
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
    [System.Windows.Markup.ContentProperty("Buttons")]
    public class ApplicationBar : IApplicationBar
    {
        public ApplicationBar()
        {
            this.IsVisible = true;
            this.IsMenuEnabled = true;
            this.Opacity = 1.0;
            // ArrayList accepts any number of buttons. The platform's application bar throws
            // InvalidOperationException when more than four buttons are added.
            this.Buttons = new ArrayList();
            this.MenuItems = new ArrayList();
        }

        /// <summary>
        /// Nothing in this stub raises StateChanged. The platform raises it when the bar's menu
        /// opens or closes.
        /// </summary>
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

namespace Microsoft.Phone.Shell
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using Microsoft.Phone.Controls;

    /// <summary>The status bar's progress line and text.</summary>
    public class ProgressIndicator : DependencyObject
    {
        /// <summary>
        /// These are plain properties, while the platform's are dependency properties. So no change
        /// is signalled here, and setting them shows nothing.
        /// </summary>
        public bool IsVisible { get; set; }

        public bool IsIndeterminate { get; set; }

        public string Text { get; set; }

        public double Value { get; set; }
    }

    /// <summary>The phone's status bar: values a page sets (attached) and the current page's values (static properties).</summary>
    public static class SystemTray
    {
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(SystemTray), new PropertyMetadata(true));

        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(SystemTray), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ForegroundColorProperty =
            DependencyProperty.RegisterAttached("ForegroundColor", typeof(Color), typeof(SystemTray), null);

        public static readonly DependencyProperty BackgroundColorProperty =
            DependencyProperty.RegisterAttached("BackgroundColor", typeof(Color), typeof(SystemTray), null);

        public static readonly DependencyProperty ProgressIndicatorProperty =
            DependencyProperty.RegisterAttached("ProgressIndicator", typeof(ProgressIndicator), typeof(SystemTray), null);

        private static readonly DependencyObject NoPage = new DependencyObject();

        public static bool IsVisible
        {
            get { return GetIsVisible(CurrentPage); }
            set { SetIsVisible(CurrentPage, value); }
        }

        public static double Opacity
        {
            get { return GetOpacity(CurrentPage); }
            set { SetOpacity(CurrentPage, value); }
        }

        public static Color ForegroundColor
        {
            get { return GetForegroundColor(CurrentPage); }
            set { SetForegroundColor(CurrentPage, value); }
        }

        public static Color BackgroundColor
        {
            get { return GetBackgroundColor(CurrentPage); }
            set { SetBackgroundColor(CurrentPage, value); }
        }

        public static ProgressIndicator ProgressIndicator
        {
            get { return GetProgressIndicator(CurrentPage); }
            set { SetProgressIndicator(CurrentPage, value); }
        }

        /// <summary>Gets the page shown in the root frame (or a stand-in holder when none is shown).</summary>
        private static DependencyObject CurrentPage
        {
            get
            {
                PhoneApplicationFrame frame = Application.Current != null ? Application.Current.RootVisual as PhoneApplicationFrame : null;
                DependencyObject page = frame != null ? frame.Content as DependencyObject : null;
                return page ?? NoPage;
            }
        }

        public static bool GetIsVisible(DependencyObject element)
        {
            return (bool)element.GetValue(IsVisibleProperty);
        }

        public static void SetIsVisible(DependencyObject element, bool isVisible)
        {
            element.SetValue(IsVisibleProperty, isVisible);
        }

        public static double GetOpacity(DependencyObject element)
        {
            return (double)element.GetValue(OpacityProperty);
        }

        public static void SetOpacity(DependencyObject element, double opacity)
        {
            element.SetValue(OpacityProperty, opacity);
        }

        public static Color GetForegroundColor(DependencyObject element)
        {
            return (Color)element.GetValue(ForegroundColorProperty);
        }

        public static void SetForegroundColor(DependencyObject element, Color color)
        {
            element.SetValue(ForegroundColorProperty, color);
        }

        public static Color GetBackgroundColor(DependencyObject element)
        {
            return (Color)element.GetValue(BackgroundColorProperty);
        }

        public static void SetBackgroundColor(DependencyObject element, Color color)
        {
            element.SetValue(BackgroundColorProperty, color);
        }

        public static ProgressIndicator GetProgressIndicator(DependencyObject element)
        {
            return (ProgressIndicator)element.GetValue(ProgressIndicatorProperty);
        }

        public static void SetProgressIndicator(DependencyObject element, ProgressIndicator progressIndicator)
        {
            element.SetValue(ProgressIndicatorProperty, progressIndicator);
        }
    }
}

// Stands in for the Windows Phone platform's System.Windows namespace (Silverlight core: dependency
// properties, Application, Deployment, UIElement, FrameworkElement). Nothing is rendered.
namespace System.Windows
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Threading;

    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum Visibility
    {
        Visible = 0,
        Collapsed = 1,
    }

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue)
        {
            this.DefaultValue = defaultValue;
        }

        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback)
        {
            this.PropertyChangedCallback = propertyChangedCallback;
        }

        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            this.DefaultValue = defaultValue;
            this.PropertyChangedCallback = propertyChangedCallback;
        }

        public object DefaultValue { get; private set; }

        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public class DependencyPropertyChangedEventArgs : EventArgs
    {
        public DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue)
        {
            this.Property = property;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public DependencyProperty Property { get; private set; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }

    /// <summary>A property identifier with its owner, type and metadata.</summary>
    public class DependencyProperty
    {
        public static readonly object UnsetValue = new object();

        private static readonly Dictionary<Type, List<DependencyProperty>> registered = new Dictionary<Type, List<DependencyProperty>>();

        private DependencyProperty(string name, Type propertyType, Type ownerType, PropertyMetadata metadata)
        {
            this.Name = name;
            this.PropertyType = propertyType;
            this.Metadata = metadata;
        }

        public string Name { get; private set; }

        public Type PropertyType { get; private set; }

        internal PropertyMetadata Metadata { get; private set; }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            DependencyProperty property = new DependencyProperty(name, propertyType, ownerType, typeMetadata);
            lock (registered)
            {
                List<DependencyProperty> list;
                if (!registered.TryGetValue(ownerType, out list))
                {
                    list = new List<DependencyProperty>();
                    registered[ownerType] = list;
                }

                list.Add(property);
            }

            return property;
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return Register(name, propertyType, ownerType, defaultMetadata);
        }

        /// <summary>Finds the property registered under this name by the type or one of its bases (used by the XAML reader).</summary>
        internal static DependencyProperty Find(Type ownerType, string name)
        {
            for (Type type = ownerType; type != null; type = type.BaseType)
            {
                // Properties register in static initializers, which run only on first use of a static field.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }

            lock (registered)
            {
                for (Type type = ownerType; type != null; type = type.BaseType)
                {
                    List<DependencyProperty> list;
                    if (registered.TryGetValue(type, out list))
                    {
                        foreach (DependencyProperty property in list)
                        {
                            if (property.Name == name)
                            {
                                return property;
                            }
                        }
                    }
                }
            }

            return null;
        }

        internal object DefaultValue
        {
            get
            {
                if (this.Metadata != null && this.Metadata.DefaultValue != null)
                {
                    return this.Metadata.DefaultValue;
                }

                return this.PropertyType != null && this.PropertyType.IsValueType ? Activator.CreateInstance(this.PropertyType) : null;
            }
        }
    }

    /// <summary>An object that stores dependency property values and calls their change callbacks.</summary>
    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public Dispatcher Dispatcher
        {
            get { return Deployment.Current.Dispatcher; }
        }

        public bool CheckAccess()
        {
            return this.Dispatcher.CheckAccess();
        }

        public object GetValue(DependencyProperty dp)
        {
            if (dp == null)
            {
                throw new ArgumentNullException("dp");
            }

            object value;
            if (this.values.TryGetValue(dp, out value))
            {
                return value;
            }

            return this.GetDefaultValue(dp);
        }

        public object ReadLocalValue(DependencyProperty dp)
        {
            object value;
            return this.values.TryGetValue(dp, out value) ? value : DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// No thread check is made here, so values can be set from any thread; Silverlight throws
        /// UnauthorizedAccessException ("invalid cross-thread access") when SetValue is called from
        /// a thread other than the UI thread.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            if (dp == null)
            {
                throw new ArgumentNullException("dp");
            }

            object oldValue = this.GetValue(dp);
            this.values[dp] = value;
            this.OnValueChanged(dp, oldValue, value);
        }

        public void ClearValue(DependencyProperty dp)
        {
            object oldValue = this.GetValue(dp);
            this.values.Remove(dp);
            this.OnValueChanged(dp, oldValue, this.GetValue(dp));
        }

        internal virtual object GetDefaultValue(DependencyProperty dp)
        {
            return dp.DefaultValue;
        }

        /// <summary>Raised after a property's value changed (template bindings follow it).</summary>
        internal event Action<DependencyProperty, object> LocalValueChanged;

        internal virtual void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (object.Equals(oldValue, newValue))
            {
                return;
            }

            if (this.LocalValueChanged != null)
            {
                this.LocalValueChanged(dp, newValue);
            }

            if (dp.Metadata != null && dp.Metadata.PropertyChangedCallback != null)
            {
                dp.Metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(dp, oldValue, newValue));
            }
        }
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; set; }
    }

    public struct Size
    {
        public Size(double width, double height)
            : this()
        {
            this.Width = width;
            this.Height = height;
        }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    public struct Point
    {
        public Point(double x, double y)
            : this()
        {
            this.X = x;
            this.Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    public struct Thickness
    {
        public Thickness(double uniformLength)
            : this(uniformLength, uniformLength, uniformLength, uniformLength)
        {
        }

        public Thickness(double left, double top, double right, double bottom)
            : this()
        {
            this.Left = left;
            this.Top = top;
            this.Right = right;
            this.Bottom = bottom;
        }

        public double Left { get; set; }

        public double Top { get; set; }

        public double Right { get; set; }

        public double Bottom { get; set; }
    }

    /// <summary>Keyed resources (a plain dictionary).</summary>
    public partial class ResourceDictionary : DependencyObject, IDictionary<object, object>
    {
        private readonly Dictionary<object, object> items = new Dictionary<object, object>();

        public ICollection<object> Keys
        {
            get { return this.items.Keys; }
        }

        public ICollection<object> Values
        {
            get { return this.items.Values; }
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public object this[object key]
        {
            get
            {
                object value;
                return this.items.TryGetValue(key, out value) ? value : this.FindMerged(key);
            }

            set
            {
                this.items[key] = value;
            }
        }

        public void Add(object key, object value)
        {
            this.items.Add(key, value);
        }

        public bool Contains(object key)
        {
            return this.items.ContainsKey(key) || this.FindMerged(key) != null;
        }

        public bool ContainsKey(object key)
        {
            return this.items.ContainsKey(key);
        }

        public bool Remove(object key)
        {
            return this.items.Remove(key);
        }

        public bool TryGetValue(object key, out object value)
        {
            return this.items.TryGetValue(key, out value);
        }

        public void Add(KeyValuePair<object, object> item)
        {
            this.items.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public bool Contains(KeyValuePair<object, object> item)
        {
            return ((ICollection<KeyValuePair<object, object>>)this.items).Contains(item);
        }

        public void CopyTo(KeyValuePair<object, object>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<object, object>>)this.items).CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<object, object> item)
        {
            return this.items.Remove(item.Key);
        }

        public IEnumerator<KeyValuePair<object, object>> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            this.ExceptionObject = ex;
            this.Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    /// <summary>The host's settings (debug overlays).</summary>
    public class Settings
    {
        /// <summary>
        /// Only stores the flag; nothing is drawn, whereas the platform shows frame-rate counters
        /// over the app when this is true.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    /// <summary>The host's screen: a WVGA screen at scale 100.</summary>
    public class Content
    {
        public Content()
        {
            // Fixed 480 by 800 at scale 100, and the setters let callers change them; on the
            // platform these values are read-only and report the device's actual screen, so code
            // that depends on resolution or scale sees only this one case here.
            this.ActualWidth = 480;
            this.ActualHeight = 800;
            this.ScaleFactor = 100;
        }

        public double ActualWidth { get; set; }

        public double ActualHeight { get; set; }

        public int ScaleFactor { get; set; }
    }

    public class SilverlightHost
    {
        public SilverlightHost()
        {
            this.Settings = new Settings();
            this.Content = new Content();
        }

        public Settings Settings { get; private set; }

        public Content Content { get; private set; }
    }

    /// <summary>The running application: the one instance, its resources and root visual.</summary>
    public class Application
    {
        private static Application current;

        public Application()
        {
            current = this;
            this.Resources = new ResourceDictionary();
            this.Host = new SilverlightHost();
            this.ApplicationLifetimeObjects = new List<object>();
        }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static Application Current
        {
            get { return current; }
        }

        public ResourceDictionary Resources { get; set; }

        private UIElement rootVisual;

        /// <summary>Gets or sets the shown element: setting it shows the tree (templates applied, Loaded, a layout pass at the host's size).</summary>
        public UIElement RootVisual
        {
            get
            {
                return this.rootVisual;
            }

            set
            {
                // This setter can be used any number of times: each new element replaces the old
                // one, which gets Unloaded. Silverlight lets RootVisual be set only once from
                // code.
                if (object.ReferenceEquals(this.rootVisual, value))
                {
                    return;
                }

                FrameworkElement old = this.rootVisual as FrameworkElement;
                this.rootVisual = value;
                if (old != null)
                {
                    old.RaiseUnloaded();
                }

                FrameworkElement root = value as FrameworkElement;
                if (root != null)
                {
                    root.IsRoot = true;
                    root.RaiseLoaded();
                }
            }
        }

        public SilverlightHost Host { get; private set; }

        public IList ApplicationLifetimeObjects { get; private set; }

        /// <summary>True once <see cref="Terminate"/> was called (the host decides when the process ends).</summary>
        public bool IsTerminated { get; private set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        public void Terminate()
        {
            // This call only sets IsTerminated, so code after it keeps running; on the platform
            // Terminate ends the application.
            this.IsTerminated = true;
        }

        /// <summary>Raises UnhandledException; returns whether a handler marked it handled.</summary>
        internal bool RaiseUnhandledException(Exception ex)
        {
            EventHandler<ApplicationUnhandledExceptionEventArgs> handler = this.UnhandledException;
            if (handler == null)
            {
                return false;
            }

            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(ex, false);
            handler(this, args);
            return args.Handled;
        }
    }

    /// <summary>The deployment: gives the one UI thread dispatcher.</summary>
    public class Deployment : DependencyObject
    {
        private static readonly Deployment current = new Deployment();

        private readonly Dispatcher dispatcher = new Dispatcher();

        public static Deployment Current
        {
            get { return current; }
        }

        public new Dispatcher Dispatcher
        {
            get { return this.dispatcher; }
        }
    }
}

namespace System.Windows
{
    public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

    public enum TextAlignment
    {
        Center = 0,
        Left = 1,
        Right = 3,
        Justify = 4,
    }

    /// <summary>A template: holds the factory of its content (set by the XAML reader).</summary>
    public abstract class FrameworkTemplate : DependencyObject
    {
        internal Func<FrameworkElement, DependencyObject> ContentFactory { get; set; }
    }

    public class DataTemplate : FrameworkTemplate
    {
    }
}

namespace System.Windows.Controls
{
    public class ControlTemplate : System.Windows.FrameworkTemplate
    {
        public Type TargetType { get; set; }
    }
}

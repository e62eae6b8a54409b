// Stands in for the Windows Phone platform's System.Windows namespace (UIElement and FrameworkElement:
// the logical tree, names, DataContext inheritance, Loaded). Nothing is measured or rendered.
namespace System.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Markup;
    using System.Windows.Media;

    public enum HorizontalAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Stretch = 3,
    }

    public enum VerticalAlignment
    {
        Top = 0,
        Center = 1,
        Bottom = 2,
        Stretch = 3,
    }

    public enum FlowDirection
    {
        LeftToRight = 0,
        RightToLeft = 1,
    }

    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible));

        public static readonly DependencyProperty OpacityProperty =
            DependencyProperty.Register("Opacity", typeof(double), typeof(UIElement), new PropertyMetadata(1.0));

        public static readonly DependencyProperty IsHitTestVisibleProperty =
            DependencyProperty.Register("IsHitTestVisible", typeof(bool), typeof(UIElement), new PropertyMetadata(true));

        public static readonly DependencyProperty RenderTransformProperty =
            DependencyProperty.Register("RenderTransform", typeof(Transform), typeof(UIElement), null);

        public Visibility Visibility
        {
            get { return (Visibility)this.GetValue(VisibilityProperty); }
            set { this.SetValue(VisibilityProperty, value); }
        }

        public double Opacity
        {
            get { return (double)this.GetValue(OpacityProperty); }
            set { this.SetValue(OpacityProperty, value); }
        }

        public bool IsHitTestVisible
        {
            get { return (bool)this.GetValue(IsHitTestVisibleProperty); }
            set { this.SetValue(IsHitTestVisibleProperty, value); }
        }

        public Transform RenderTransform
        {
            get { return (Transform)this.GetValue(RenderTransformProperty); }
            set { this.SetValue(RenderTransformProperty, value); }
        }

        /// <summary>
        /// In this stub RenderTransformOrigin is a plain property with no dependency property
        /// behind it, so it cannot be bound, styled or animated; on the platform it is backed by
        /// RenderTransformOriginProperty.
        /// </summary>
        public Point RenderTransformOrigin { get; set; }

        public event EventHandler<System.Windows.Input.GestureEventArgs> Tap;

        public event EventHandler<System.Windows.Input.GestureEventArgs> Hold;

        public event EventHandler<System.Windows.Input.ManipulationStartedEventArgs> ManipulationStarted;

        public event EventHandler<System.Windows.Input.ManipulationDeltaEventArgs> ManipulationDelta;

        public event EventHandler<System.Windows.Input.ManipulationCompletedEventArgs> ManipulationCompleted;

        public event System.Windows.Input.MouseButtonEventHandler MouseLeftButtonUp;

        public event RoutedEventHandler GotFocus;

        public Size RenderSize { get; internal set; }

        /// <summary>Host side: a finger taps the element (raises Tap).</summary>
        public void PerformTap()
        {
            // Tap is raised only on this element, whatever its Visibility, Opacity or
            // IsHitTestVisible. On the platform, Tap is a routed event that bubbles to the
            // parents, and elements that are collapsed or not hit-test visible receive no taps.
            if (this.Tap != null)
            {
                this.Tap(this, new System.Windows.Input.GestureEventArgs());
            }
        }

        /// <summary>Host side: a finger holds the element (raises Hold).</summary>
        public void PerformHold()
        {
            if (this.Hold != null)
            {
                this.Hold(this, new System.Windows.Input.GestureEventArgs());
            }
        }
    }

    /// <summary>
    /// An element in the logical tree: it has a parent, a name, a DataContext taken from its parent
    /// when not set, and raises Loaded when its tree is shown.
    /// </summary>
    public partial class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext", typeof(object), typeof(FrameworkElement), null);

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register("Name", typeof(string), typeof(FrameworkElement), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(FrameworkElement), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty MarginProperty =
            DependencyProperty.Register("Margin", typeof(Thickness), typeof(FrameworkElement), null);

        public static readonly DependencyProperty TagProperty =
            DependencyProperty.Register("Tag", typeof(object), typeof(FrameworkElement), null);

        public static readonly DependencyProperty StyleProperty =
            DependencyProperty.Register("Style", typeof(Style), typeof(FrameworkElement), null);

        private Dictionary<string, object> nameScope;

        private ResourceDictionary resources;

        private bool measured;

        public event RoutedEventHandler Loaded;

        public event RoutedEventHandler Unloaded;

        public event SizeChangedEventHandler SizeChanged;

        public object DataContext
        {
            get { return this.GetValue(DataContextProperty); }
            set { this.SetValue(DataContextProperty, value); }
        }

        public string Name
        {
            get { return (string)this.GetValue(NameProperty); }
            set { this.SetValue(NameProperty, value); }
        }

        public double Width
        {
            get { return (double)this.GetValue(WidthProperty); }
            set { this.SetValue(WidthProperty, value); }
        }

        public double Height
        {
            get { return (double)this.GetValue(HeightProperty); }
            set { this.SetValue(HeightProperty, value); }
        }

        public Thickness Margin
        {
            get { return (Thickness)this.GetValue(MarginProperty); }
            set { this.SetValue(MarginProperty, value); }
        }

        public object Tag
        {
            get { return this.GetValue(TagProperty); }
            set { this.SetValue(TagProperty, value); }
        }

        public Style Style
        {
            get { return (Style)this.GetValue(StyleProperty); }
            set { this.SetValue(StyleProperty, value); }
        }

        public double ActualWidth
        {
            // When Width is set, this stub returns it at once, even before any layout pass. On the
            // platform, ActualWidth and ActualHeight come only from layout: they are 0 until the
            // element has been arranged, and they can differ from Width and Height, for example
            // when clamped by MinWidth or MaxWidth.
            get { return double.IsNaN(this.Width) ? this.RenderSize.Width : this.Width; }
        }

        public double ActualHeight
        {
            get { return double.IsNaN(this.Height) ? this.RenderSize.Height : this.Height; }
        }

        /// <summary>
        /// HorizontalAlignment and VerticalAlignment are plain properties in this stub. Their
        /// defaults are the enum's 0 values, Left and Top, where the platform's dependency
        /// properties default to Stretch. Nothing in the layout pass here reads them.
        /// </summary>
        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        public FlowDirection FlowDirection { get; set; }

        public XmlLanguage Language { get; set; }

        public ResourceDictionary Resources
        {
            get
            {
                if (this.resources == null)
                {
                    this.resources = new ResourceDictionary();
                }

                return this.resources;
            }

            set
            {
                this.resources = value;
            }
        }

        private DependencyObject parent;

        public DependencyObject Parent
        {
            get
            {
                return this.parent;
            }

            internal set
            {
                object oldContext = this.DataContext;
                this.parent = value;
                if (this.GetBindingExpression(DataContextProperty) != null || !object.ReferenceEquals(oldContext, this.DataContext))
                {
                    this.OnParentDataContextChanged();
                }
            }
        }

        /// <summary>Gets a value indicating whether Loaded has been raised and Unloaded not since.</summary>
        internal bool IsLoaded { get; private set; }

        public object FindName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            FrameworkElement top = this;
            for (FrameworkElement element = this; element != null; element = element.Parent as FrameworkElement)
            {
                object found;
                if (element.nameScope != null && element.nameScope.TryGetValue(name, out found))
                {
                    return found;
                }

                top = element;
            }

            return FindByName(top, name);
        }

        internal void RegisterName(string name, object scopedElement)
        {
            if (this.nameScope == null)
            {
                this.nameScope = new Dictionary<string, object>();
            }

            this.nameScope[name] = scopedElement;
        }

        /// <summary>The logical children: content, panel children and so on.</summary>
        internal virtual IEnumerable<object> LogicalChildren
        {
            get { yield break; }
        }

        /// <summary>Makes <paramref name="child"/> a logical child of this element (raises Loaded on it when this one is loaded).</summary>
        internal void AddLogicalChild(object child)
        {
            FrameworkElement element = child as FrameworkElement;
            if (element != null)
            {
                element.Parent = this;
                if (this.IsLoaded)
                {
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        if (element.Parent == this && this.IsLoaded)
                        {
                            element.RaiseLoaded();
                        }
                    });
                }
            }
        }

        /// <summary>Gets or sets a value indicating whether this is the application's shown root (sized to the host).</summary>
        internal bool IsRoot { get; set; }

        /// <summary>
        /// Gets a value indicating whether the children join the tree (Loaded) only at this element's
        /// first measure pass: a control's content and items sit in its template.
        /// </summary>
        internal virtual bool ChildrenJoinAtMeasure
        {
            get { return false; }
        }

        /// <summary>Called in the measure pass, after Loaded: controls build their template here.</summary>
        internal virtual void OnShowing()
        {
        }

        /// <summary>
        /// A layout pass: each element takes its own Width/Height or its parent's size (arrange);
        /// then SizeChanged is raised on those whose size changed.
        /// </summary>
        internal void UpdateSize()
        {
            List<KeyValuePair<FrameworkElement, Size>> changed = new List<KeyValuePair<FrameworkElement, Size>>();
            this.Arrange(changed);
            foreach (KeyValuePair<FrameworkElement, Size> element in changed)
            {
                if (element.Key.SizeChanged != null)
                {
                    element.Key.SizeChanged(element.Key, new SizeChangedEventArgs { OriginalSource = element.Key, NewSize = element.Key.RenderSize, PreviousSize = element.Value });
                }
            }
        }

        private void Arrange(List<KeyValuePair<FrameworkElement, Size>> changed)
        {
            Size parentSize;
            FrameworkElement parent = this.Parent as FrameworkElement;
            if (this.IsRoot || parent == null)
            {
                Content host = Application.Current != null ? Application.Current.Host.Content : new Content();
                parentSize = new Size(host.ActualWidth, host.ActualHeight);
            }
            else
            {
                parentSize = parent.RenderSize;
            }

            // The stub's arrange step gives an element its own Width and Height, or else its
            // parent's full size. It ignores Margin, alignment, Min/Max sizes, Visibility and the
            // size of the content. For example, a child with no Width under a 480-wide parent gets
            // 480, even with a Margin of 12 or a Left alignment. On the platform, that child would
            // get 456 wide in the Margin case, and with Left alignment it would be sized to its
            // content. A collapsed element would get no space.
            Size size = new Size(double.IsNaN(this.Width) ? parentSize.Width : this.Width, double.IsNaN(this.Height) ? parentSize.Height : this.Height);
            Size previous = this.RenderSize;
            if (size.Width == previous.Width && size.Height == previous.Height)
            {
                return;
            }

            this.RenderSize = size;
            changed.Add(new KeyValuePair<FrameworkElement, Size>(this, previous));
            foreach (object child in new List<object>(this.LogicalChildren))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null && element.IsLoaded)
                {
                    element.Arrange(changed);
                }
            }
        }

        internal void RemoveLogicalChild(object child)
        {
            FrameworkElement element = child as FrameworkElement;
            if (element != null && element.Parent == this)
            {
                element.Parent = null;
                if (element.IsLoaded)
                {
                    element.RaiseUnloaded();
                }
            }
        }

        /// <summary>
        /// Raises Loaded on this element and its logical children, then lays them out: measure
        /// (controls apply their templates) and, once the parent has a size, arrange (SizeChanged).
        /// This is the phone's order: Loaded comes when a tree is shown, before any layout.
        /// </summary>
        internal void RaiseLoaded()
        {
            if (this.IsLoaded)
            {
                return;
            }

            this.LoadTree();
            this.Measure();
            FrameworkElement parent = this.Parent as FrameworkElement;
            if (this.IsRoot || parent == null || parent.RenderSize.Width > 0 || parent.RenderSize.Height > 0)
            {
                this.UpdateSize();
            }
        }

        private void LoadTree()
        {
            this.IsLoaded = true;
            foreach (object child in this.ChildrenJoinAtMeasure && !this.measured ? new List<object>() : new List<object>(this.LogicalChildren))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null && !element.IsLoaded)
                {
                    element.LoadTree();
                }
            }

            if (this.Loaded != null)
            {
                this.Loaded(this, new RoutedEventArgs { OriginalSource = this });
            }
        }

        /// <summary>The measure pass: templates are applied; elements they add join the tree (Loaded) and are measured.</summary>
        private void Measure()
        {
            this.OnShowing();
            this.measured = true;
            foreach (object child in new List<object>(this.LogicalChildren))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null && this.IsLoaded)
                {
                    if (!element.IsLoaded)
                    {
                        element.LoadTree();
                    }

                    element.Measure();
                }
            }
        }

        internal void RaiseUnloaded()
        {
            if (!this.IsLoaded)
            {
                return;
            }

            this.IsLoaded = false;
            foreach (object child in new List<object>(this.LogicalChildren))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null)
                {
                    element.RaiseUnloaded();
                }
            }

            if (this.Unloaded != null)
            {
                this.Unloaded(this, new RoutedEventArgs { OriginalSource = this });
            }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            this.OnBoundPropertySet(dp);
            if (dp == DataContextProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                this.OnDataContextChanged();
            }
        }

        internal override object GetDefaultValue(DependencyProperty dp)
        {
            if (dp == DataContextProperty)
            {
                FrameworkElement parent = this.Parent as FrameworkElement;
                return parent != null ? parent.DataContext : null;
            }

            return base.GetDefaultValue(dp);
        }

        private static object FindByName(FrameworkElement element, string name)
        {
            if (element.Name == name)
            {
                return element;
            }

            foreach (object child in element.LogicalChildren)
            {
                FrameworkElement childElement = child as FrameworkElement;
                if (childElement != null)
                {
                    object found = FindByName(childElement, name);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }
    }

    public class SizeChangedEventArgs : RoutedEventArgs
    {
        public Size NewSize { get; internal set; }

        public Size PreviousSize { get; internal set; }
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    /// <summary>A setter list for a target type.</summary>
    [ContentProperty("Setters")]
    public class Style : DependencyObject
    {
        public Style()
        {
            this.Setters = new System.Collections.ObjectModel.Collection<Setter>();
        }

        public Style(Type targetType)
            : this()
        {
            this.TargetType = targetType;
        }

        public Type TargetType { get; set; }

        public System.Collections.ObjectModel.Collection<Setter> Setters { get; private set; }
    }

    /// <summary>A property of the style's target type and the value the style gives it.</summary>
    public class Setter : DependencyObject
    {
        public DependencyProperty Property { get; set; }

        public object Value { get; set; }
    }
}

namespace System.Windows.Markup
{
    /// <summary>Stands in for the Windows Phone platform's System.Windows.Markup.XmlLanguage (a language tag).</summary>
    public class XmlLanguage
    {
        private XmlLanguage(string ietfLanguageTag)
        {
            this.IetfLanguageTag = ietfLanguageTag;
        }

        public string IetfLanguageTag { get; private set; }

        public static XmlLanguage GetLanguage(string ietfLanguageTag)
        {
            return new XmlLanguage(ietfLanguageTag);
        }
    }
}

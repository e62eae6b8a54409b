// Stands in for the Windows Phone platform's System.Windows.Controls namespace (controls keep their
// content, children and text; buttons raise Click and run their command; nothing is drawn).
namespace System.Windows.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Media;

    public class Control : FrameworkElement
    {
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(Control), new PropertyMetadata(true));

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(Control), null);

        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(Control), null);

        public static readonly DependencyProperty TemplateProperty =
            DependencyProperty.Register("Template", typeof(ControlTemplate), typeof(Control), null);

        public event DependencyPropertyChangedEventHandler IsEnabledChanged;

        public bool IsEnabled
        {
            get { return (bool)this.GetValue(IsEnabledProperty); }
            set { this.SetValue(IsEnabledProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)this.GetValue(ForegroundProperty); }
            set { this.SetValue(ForegroundProperty, value); }
        }

        public Brush Background
        {
            get { return (Brush)this.GetValue(BackgroundProperty); }
            set { this.SetValue(BackgroundProperty, value); }
        }

        public ControlTemplate Template
        {
            get { return (ControlTemplate)this.GetValue(TemplateProperty); }
            set { this.SetValue(TemplateProperty, value); }
        }

        /// <summary>
        /// BorderBrush, BorderThickness, Padding, FontSize, FontFamily and the two content
        /// alignments are plain properties in this stub, so a style setter or SetBinding cannot
        /// reach them. On the platform each of these is a dependency property of Control.
        /// </summary>
        public Brush BorderBrush { get; set; }

        public Thickness BorderThickness { get; set; }

        public Thickness Padding { get; set; }

        public double FontSize { get; set; }

        public FontFamily FontFamily { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

        public VerticalAlignment VerticalContentAlignment { get; set; }

        protected object DefaultStyleKey { get; set; }

        private FrameworkElement templateRoot;

        private bool templateApplied;

        /// <summary>
        /// Builds the template's tree (when there is a template) and calls OnApplyTemplate, once. A
        /// control with no template of its own first takes the setters it has no value for from its
        /// default style (the Style for its DefaultStyleKey type in that type's Themes/generic.xaml).
        /// </summary>
        public bool ApplyTemplate()
        {
            if (this.templateApplied)
            {
                return false;
            }

            this.templateApplied = true;
            Style style = this.Template == null && this.DefaultStyleKey is Type ? XamlLoader.DefaultStyle((Type)this.DefaultStyleKey) : null;
            if (style != null)
            {
                foreach (Setter setter in style.Setters)
                {
                    if (setter.Property != null && this.ReadLocalValue(setter.Property) == DependencyProperty.UnsetValue)
                    {
                        this.SetValue(setter.Property, setter.Value);
                    }
                }
            }

            ControlTemplate template = this.Template;
            if (template != null && template.ContentFactory != null)
            {
                this.templateRoot = template.ContentFactory(this) as FrameworkElement;
                if (this.templateRoot != null)
                {
                    this.AddLogicalChild(this.templateRoot);
                }
            }

            this.OnApplyTemplate();
            return true;
        }

        internal override bool ChildrenJoinAtMeasure
        {
            get { return true; }
        }

        internal override void OnShowing()
        {
            this.ApplyTemplate();
        }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                if (this.templateRoot != null)
                {
                    yield return this.templateRoot;
                }
            }
        }

        public virtual void OnApplyTemplate()
        {
        }

        /// <summary>
        /// This stub moves no focus and only reports IsEnabled. The platform's Focus tries to give
        /// the control focus and returns whether it got it.
        /// </summary>
        public bool Focus()
        {
            return this.IsEnabled;
        }

        protected DependencyObject GetTemplateChild(string childName)
        {
            return this.templateRoot != null ? this.templateRoot.FindName(childName) as DependencyObject : null;
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == IsEnabledProperty && !object.Equals(oldValue, newValue) && this.IsEnabledChanged != null)
            {
                this.IsEnabledChanged(this, new DependencyPropertyChangedEventArgs(dp, oldValue, newValue));
            }
        }
    }

    public class ContentControl : Control
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(ContentControl), null);

        public static readonly DependencyProperty ContentTemplateProperty =
            DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(ContentControl), null);

        public object Content
        {
            get { return this.GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)this.GetValue(ContentTemplateProperty); }
            set { this.SetValue(ContentTemplateProperty, value); }
        }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                foreach (object child in base.LogicalChildren)
                {
                    yield return child;
                }

                object content = this.Content;
                if (content != null)
                {
                    yield return content;
                }
            }
        }

        protected virtual void OnContentChanged(object oldContent, object newContent)
        {
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (dp == ContentProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                this.RemoveLogicalChild(oldValue);
                this.AddLogicalChild(newValue);
                base.OnValueChanged(dp, oldValue, newValue);
                this.OnContentChanged(oldValue, newValue);
                return;
            }

            base.OnValueChanged(dp, oldValue, newValue);
        }
    }

    public class UserControl : Control
    {
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(UIElement), typeof(UserControl), null);

        public UIElement Content
        {
            get { return (UIElement)this.GetValue(ContentProperty); }
            set { this.SetValue(ContentProperty, value); }
        }

        /// <summary>Gets a value indicating whether the content joins the tree at measure: no, a user control's content is its own.</summary>
        internal override bool ChildrenJoinAtMeasure
        {
            get { return false; }
        }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                foreach (object child in base.LogicalChildren)
                {
                    yield return child;
                }

                UIElement content = this.Content;
                if (content != null)
                {
                    yield return content;
                }
            }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (dp == ContentProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                this.RemoveLogicalChild(oldValue);
                this.AddLogicalChild(newValue);
            }

            base.OnValueChanged(dp, oldValue, newValue);
        }
    }

    /// <summary>A page (the base of the phone's pages).</summary>
    public class Page : UserControl
    {
        public string Title { get; set; }
    }

    /// <summary>Children of a panel: adding sets the parent.</summary>
    public class UIElementCollection : Collection<UIElement>
    {
        private readonly FrameworkElement owner;

        internal UIElementCollection(FrameworkElement owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, UIElement item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            base.InsertItem(index, item);
            this.owner.AddLogicalChild(item);
        }

        protected override void RemoveItem(int index)
        {
            UIElement item = this[index];
            base.RemoveItem(index);
            this.owner.RemoveLogicalChild(item);
        }

        protected override void SetItem(int index, UIElement item)
        {
            UIElement old = this[index];
            base.SetItem(index, item);
            this.owner.RemoveLogicalChild(old);
            this.owner.AddLogicalChild(item);
        }

        protected override void ClearItems()
        {
            List<UIElement> old = new List<UIElement>(this);
            base.ClearItems();
            foreach (UIElement item in old)
            {
                this.owner.RemoveLogicalChild(item);
            }
        }
    }

    public class Panel : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty =
            DependencyProperty.Register("Background", typeof(Brush), typeof(Panel), null);

        private UIElementCollection children;

        public UIElementCollection Children
        {
            get
            {
                if (this.children == null)
                {
                    this.children = new UIElementCollection(this);
                }

                return this.children;
            }
        }

        public Brush Background
        {
            get { return (Brush)this.GetValue(BackgroundProperty); }
            set { this.SetValue(BackgroundProperty, value); }
        }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                if (this.children != null)
                {
                    foreach (UIElement child in this.children)
                    {
                        yield return child;
                    }
                }
            }
        }
    }

    public class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; }
    }

    public class ColumnDefinition : DependencyObject
    {
        public GridLength Width { get; set; }
    }

    public enum GridUnitType
    {
        Auto = 0,
        Pixel = 1,
        Star = 2,
    }

    public struct GridLength
    {
        public GridLength(double pixels)
            : this(pixels, GridUnitType.Pixel)
        {
        }

        public GridLength(double value, GridUnitType type)
            : this()
        {
            this.Value = value;
            this.GridUnitType = type;
        }

        public double Value { get; private set; }

        public GridUnitType GridUnitType { get; private set; }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty =
            DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));

        public static readonly DependencyProperty ColumnProperty =
            DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), new PropertyMetadata(0));

        public Grid()
        {
            this.RowDefinitions = new Collection<RowDefinition>();
            this.ColumnDefinitions = new Collection<ColumnDefinition>();
        }

        public Collection<RowDefinition> RowDefinitions { get; private set; }

        public Collection<ColumnDefinition> ColumnDefinitions { get; private set; }
    }

    public enum Orientation
    {
        Vertical = 0,
        Horizontal = 1,
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }

    public class Canvas : Panel
    {
    }

    public class Border : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty =
            DependencyProperty.Register("Child", typeof(UIElement), typeof(Border), null);

        public UIElement Child
        {
            get { return (UIElement)this.GetValue(ChildProperty); }
            set { this.SetValue(ChildProperty, value); }
        }

        public Brush Background { get; set; }

        public Brush BorderBrush { get; set; }

        public Thickness BorderThickness { get; set; }

        public Thickness Padding { get; set; }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                if (this.Child != null)
                {
                    yield return this.Child;
                }
            }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (dp == ChildProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                this.RemoveLogicalChild(oldValue);
                this.AddLogicalChild(newValue);
            }

            base.OnValueChanged(dp, oldValue, newValue);
        }
    }

    public class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextBlock), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty ForegroundProperty =
            DependencyProperty.Register("Foreground", typeof(Brush), typeof(TextBlock), null);

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public Brush Foreground
        {
            get { return (Brush)this.GetValue(ForegroundProperty); }
            set { this.SetValue(ForegroundProperty, value); }
        }

        public double FontSize { get; set; }

        public FontFamily FontFamily { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public TextAlignment TextAlignment { get; set; }
    }

    public enum TextWrapping
    {
        Wrap = 2,
        NoWrap = 1,
    }

    public class TextChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextBox), new PropertyMetadata(string.Empty));

        public event TextChangedEventHandler TextChanged;

        public event RoutedEventHandler SelectionChanged;

        public event KeyEventHandler KeyDown;

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public int MaxLength { get; set; }

        public bool IsReadOnly { get; set; }

        public bool AcceptsReturn { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public int SelectionStart { get; set; }

        public int SelectionLength { get; set; }

        public InputScope InputScope { get; set; }

        /// <summary>
        /// Start and length are stored as given, with no check against the text and no
        /// SelectionChanged raised. The platform rejects a negative start or length and raises
        /// SelectionChanged when the selection moves.
        /// </summary>
        public void Select(int start, int length)
        {
            this.SelectionStart = start;
            this.SelectionLength = length;
        }

        /// <summary>Host side: the user types the text at the end of the box; as on the phone, MaxLength (0: none) stops the typing, not a Text set in code.</summary>
        public void PerformTyping(string text)
        {
            string typed = this.Text ?? string.Empty;
            int room = this.MaxLength > 0 ? this.MaxLength - typed.Length : text.Length;
            this.Text = typed + text.Substring(0, Math.Max(0, Math.Min(room, text.Length)));
        }

        /// <summary>Host side: a key pressed while the box has focus raises KeyDown.</summary>
        public void PerformKeyDown(Key key)
        {
            if (this.KeyDown != null)
            {
                this.KeyDown(this, new KeyEventArgs { OriginalSource = this, Key = key });
            }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == TextProperty && !object.Equals(oldValue, newValue) && this.TextChanged != null)
            {
                this.TextChanged(this, new TextChangedEventArgs { OriginalSource = this });
            }
        }
    }

    public enum ClickMode
    {
        Release = 0,
        Press = 1,
        Hover = 2,
    }
}

namespace System.Windows.Controls.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>Stands in for the Windows Phone platform's ButtonBase: a tap raises Click and runs the command.</summary>
    public abstract class ButtonBase : ContentControl
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ButtonBase), null);

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(ButtonBase), null);

        public event RoutedEventHandler Click;

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// ClickMode is kept but never read: PerformClick acts the same for Release, Press and
        /// Hover. On the platform it decides whether a press, a release or a hover raises Click.
        /// </summary>
        public ClickMode ClickMode { get; set; }

        /// <summary>Host side: taps the button (when enabled, raises Click, then runs Command).</summary>
        public void PerformClick()
        {
            // A command's CanExecute does not disable the button in this stub; it is only checked
            // at the tap, below. On the platform, a button with a Command takes IsEnabled from
            // CanExecute and follows CanExecuteChanged.
            if (!this.IsEnabled)
            {
                return;
            }

            if (this is ToggleButton)
            {
                ((ToggleButton)this).OnToggle();
            }

            if (this.Click != null)
            {
                this.Click(this, new RoutedEventArgs { OriginalSource = this });
            }

            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
            {
                this.Command.Execute(this.CommandParameter);
            }
        }
    }
}

namespace System.Windows.Controls
{
    using System.Windows.Controls.Primitives;

    public class Button : ButtonBase
    {
    }
}

namespace System.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    public partial class ScrollViewer : ContentControl
    {
        public double HorizontalOffset { get; private set; }

        public double VerticalOffset { get; private set; }

        /// <summary>
        /// The offset is stored at once and unclamped. The platform limits the offset to the
        /// scrollable range.
        /// </summary>
        public void ScrollToVerticalOffset(double offset)
        {
            this.VerticalOffset = offset;
        }
    }

    public class Image : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(ImageSource), typeof(Image), null);

        public ImageSource Source
        {
            get { return (ImageSource)this.GetValue(SourceProperty); }
            set { this.SetValue(SourceProperty, value); }
        }

        public Stretch Stretch { get; set; }
    }

    public class CheckBox : ToggleButton
    {
    }
}

namespace System.Windows.Media
{
    public enum Stretch
    {
        None = 0,
        Fill = 1,
        Uniform = 2,
        UniformToFill = 3,
    }
}

namespace System.Windows.Controls.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>A two-state button: a click flips IsChecked and raises Checked/Unchecked.</summary>
    public class ToggleButton : ButtonBase
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ToggleButton), new PropertyMetadata(false));

        public event RoutedEventHandler Checked;

        public event RoutedEventHandler Unchecked;

        public bool? IsChecked
        {
            get { return (bool?)this.GetValue(IsCheckedProperty); }
            set { this.SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// This stub has no IsThreeState, so null and false both turn to true and true turns to
        /// false. The platform does the same only when IsThreeState is false.
        /// </summary>
        protected internal virtual void OnToggle()
        {
            this.IsChecked = this.IsChecked != true;
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == IsCheckedProperty && !object.Equals(oldValue, newValue))
            {
                // Setting IsChecked to null raises Unchecked in this stub, because null is not
                // true. The platform raises Indeterminate for null instead.
                RoutedEventHandler handler = (bool?)newValue == true ? this.Checked : this.Unchecked;
                if (handler != null)
                {
                    handler(this, new RoutedEventArgs { OriginalSource = this });
                }
            }
        }
    }

    /// <summary>A popup: opening it shows its child (Loaded and a layout pass at the host's size).</summary>
    public sealed class Popup : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty =
            DependencyProperty.Register("Child", typeof(UIElement), typeof(Popup), null);

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(Popup), new PropertyMetadata(false));

        public event EventHandler Opened;

        public event EventHandler Closed;

        public UIElement Child
        {
            get { return (UIElement)this.GetValue(ChildProperty); }
            set { this.SetValue(ChildProperty, value); }
        }

        public bool IsOpen
        {
            get { return (bool)this.GetValue(IsOpenProperty); }
            set { this.SetValue(IsOpenProperty, value); }
        }

        public double HorizontalOffset { get; set; }

        public double VerticalOffset { get; set; }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                if (this.Child != null)
                {
                    yield return this.Child;
                }
            }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (dp == ChildProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                this.RemoveLogicalChild(oldValue);
                this.AddLogicalChild(newValue);
            }

            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == IsOpenProperty && !object.Equals(oldValue, newValue))
            {
                if ((bool)newValue)
                {
                    this.IsRoot = true;
                    this.RaiseLoaded();
                    if (this.Opened != null)
                    {
                        this.Opened(this, EventArgs.Empty);
                    }
                }
                else
                {
                    this.RaiseUnloaded();
                    if (this.Closed != null)
                    {
                        this.Closed(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}

namespace System.Windows.Shapes
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>Stands in for the Windows Phone platform's System.Windows.Shapes (shapes keep their values).</summary>
    public abstract class Shape : FrameworkElement
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public sealed class Polygon : Shape
    {
        public PointCollection Points { get; set; }
    }
}

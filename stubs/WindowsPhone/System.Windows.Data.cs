// Stands in for the Windows Phone platform's System.Windows.Data namespace: a binding reads a
// property path from its source (the element's DataContext unless given; for a DataContext binding,
// the parent's), follows a change anywhere along its path (INotifyPropertyChanged, an element's
// DataContext), and writes back on UpdateSource when TwoWay. A text bound to an image source becomes
// a BitmapImage of that address, as the platform's converter makes it.
namespace System.Windows.Data
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;
    using System.Windows;

    public enum BindingMode
    {
        OneWay = 1,
        OneTime = 2,
        TwoWay = 3,
    }

    public enum UpdateSourceTrigger
    {
        Default = 0,
        PropertyChanged = 1,
        Explicit = 3,
    }

    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public class Binding
    {
        public Binding()
        {
            this.Mode = BindingMode.OneWay;
        }

        public Binding(string path)
            : this()
        {
            this.Path = new PropertyPath(path ?? string.Empty);
        }

        public PropertyPath Path { get; set; }

        public BindingMode Mode { get; set; }

        public object Source { get; set; }

        public string ElementName { get; set; }

        public IValueConverter Converter { get; set; }

        public object ConverterParameter { get; set; }

        public string StringFormat { get; set; }

        public object FallbackValue { get; set; }

        public object TargetNullValue { get; set; }

        public UpdateSourceTrigger UpdateSourceTrigger { get; set; }

        /// <summary>Reads the inside of a {Binding ...} markup extension: a path and Name=Value pairs.</summary>
        internal static Binding Parse(string text)
        {
            Binding binding = new Binding(string.Empty);
            foreach (string rawPart in text.Split(','))
            {
                string part = rawPart.Trim();
                if (part.Length == 0)
                {
                    continue;
                }

                int equals = part.IndexOf('=');
                if (equals < 0)
                {
                    binding.Path = new PropertyPath(part);
                    continue;
                }

                string name = part.Substring(0, equals).Trim();
                string value = part.Substring(equals + 1).Trim();
                // Names other than the ones below, such as Converter, Source or RelativeSource,
                // are skipped here. The platform's binding markup reads those names too.
                switch (name)
                {
                    case "Path":
                        binding.Path = new PropertyPath(value);
                        break;
                    case "Mode":
                        binding.Mode = (BindingMode)Enum.Parse(typeof(BindingMode), value, true);
                        break;
                    case "ElementName":
                        binding.ElementName = value;
                        break;
                    case "StringFormat":
                        binding.StringFormat = value.Trim('\'');
                        break;
                    case "FallbackValue":
                        binding.FallbackValue = value;
                        break;
                    case "ConverterParameter":
                        binding.ConverterParameter = value;
                        break;
                    case "UpdateSourceTrigger":
                        binding.UpdateSourceTrigger = (UpdateSourceTrigger)Enum.Parse(typeof(UpdateSourceTrigger), value, true);
                        break;
                }
            }

            return binding;
        }
    }

    /// <summary>A live binding of one target property.</summary>
    public class BindingExpression
    {
        private readonly FrameworkElement target;

        private readonly DependencyProperty targetProperty;

        private readonly List<object> observed = new List<object>();

        private bool updating;

        internal BindingExpression(FrameworkElement target, DependencyProperty targetProperty, Binding binding)
        {
            this.target = target;
            this.targetProperty = targetProperty;
            this.ParentBinding = binding;
        }

        public Binding ParentBinding { get; private set; }

        /// <summary>Writes the target's value to the source property (TwoWay bindings).</summary>
        public void UpdateSource()
        {
            if (this.ParentBinding.Mode != BindingMode.TwoWay)
            {
                return;
            }

            object leaf;
            PropertyInfo property = this.ResolveLeaf(out leaf);
            if (property == null || !property.CanWrite)
            {
                return;
            }

            object value = this.target.GetValue(this.targetProperty);
            if (this.ParentBinding.Converter != null)
            {
                value = this.ParentBinding.Converter.ConvertBack(value, property.PropertyType, this.ParentBinding.ConverterParameter, CultureInfo.CurrentCulture);
            }
            else if (value != null && !property.PropertyType.IsInstanceOfType(value))
            {
                value = System.Convert.ChangeType(value, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType, CultureInfo.CurrentCulture);
            }

            this.updating = true;
            try
            {
                property.SetValue(leaf, value, null);
            }
            finally
            {
                this.updating = false;
            }
        }

        /// <summary>Reads the source again and sets the target.</summary>
        internal void Refresh()
        {
            object source = this.Source();
            this.Observe(source);
            if (this.updating)
            {
                return;
            }

            object value = this.ParentBinding.FallbackValue;
            object leaf;
            PropertyInfo property = this.ResolveLeaf(out leaf);
            string path = this.ParentBinding.Path != null ? this.ParentBinding.Path.Path : string.Empty;
            if (string.IsNullOrEmpty(path) || path == ".")
            {
                value = source;
            }
            else if (property != null && leaf != null)
            {
                value = property.GetValue(leaf, null);
            }

            if (value == null && this.ParentBinding.TargetNullValue != null)
            {
                value = this.ParentBinding.TargetNullValue;
            }

            if (this.ParentBinding.Converter != null)
            {
                // Converters, ChangeType and StringFormat get CurrentCulture in this stub. The
                // platform passes the culture of the target's Language, which is en-US unless it
                // is set.
                value = this.ParentBinding.Converter.Convert(value, this.targetProperty.PropertyType, this.ParentBinding.ConverterParameter, CultureInfo.CurrentCulture);
            }
            else if (value is IConvertible && this.targetProperty.PropertyType.IsPrimitive && !this.targetProperty.PropertyType.IsInstanceOfType(value))
            {
                value = System.Convert.ChangeType(value, this.targetProperty.PropertyType, CultureInfo.CurrentCulture);
            }

            if (this.ParentBinding.StringFormat != null && value != null)
            {
                value = string.Format(CultureInfo.CurrentCulture, this.ParentBinding.StringFormat.Contains("{") ? this.ParentBinding.StringFormat : "{0:" + this.ParentBinding.StringFormat + "}", value);
            }

            if (value is string && this.targetProperty.PropertyType == typeof(System.Windows.Media.ImageSource))
            {
                value = new System.Windows.Media.Imaging.BitmapImage(new Uri((string)value, UriKind.RelativeOrAbsolute));
            }

            if (value != null && this.targetProperty.PropertyType == typeof(string) && !(value is string))
            {
                value = System.Convert.ToString(value, CultureInfo.CurrentCulture);
            }

            this.target.SetBoundValue(this.targetProperty, value);
        }

        internal void Detach()
        {
            this.Observe(null);
        }

        private object Source()
        {
            if (this.ParentBinding.Source != null)
            {
                return this.ParentBinding.Source;
            }

            if (this.ParentBinding.ElementName != null)
            {
                return this.target.FindName(this.ParentBinding.ElementName);
            }

            if (this.targetProperty == FrameworkElement.DataContextProperty)
            {
                FrameworkElement parent = this.target.Parent as FrameworkElement;
                return parent != null ? parent.DataContext : null;
            }

            return this.target.DataContext;
        }

        private PropertyInfo ResolveLeaf(out object leaf)
        {
            leaf = this.Source();
            string path = this.ParentBinding.Path != null ? this.ParentBinding.Path.Path : string.Empty;
            if (string.IsNullOrEmpty(path) || path == ".")
            {
                return null;
            }

            string[] parts = path.Split('.');
            for (int i = 0; leaf != null && i < parts.Length; i++)
            {
                PropertyInfo property = leaf.GetType().GetProperty(parts[i], BindingFlags.Public | BindingFlags.Instance);
                if (property == null)
                {
                    leaf = null;
                    return null;
                }

                if (i == parts.Length - 1)
                {
                    return property;
                }

                leaf = property.GetValue(leaf, null);
            }

            return null;
        }

        /// <summary>Listens to each object along the path (an element's DataContext too), where the path reads it.</summary>
        private void Observe(object source)
        {
            foreach (object old in this.observed)
            {
                if (old is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)old).PropertyChanged -= this.Source_PropertyChanged;
                }
                else
                {
                    ((FrameworkElement)old).DataContextChanged -= this.OnPathChanged;
                }
            }

            this.observed.Clear();
            string[] parts = (this.ParentBinding.Path != null ? this.ParentBinding.Path.Path : string.Empty).Split('.');
            for (int i = 0; source != null && i < parts.Length && this.ParentBinding.Mode != BindingMode.OneTime; i++)
            {
                if (source is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)source).PropertyChanged += this.Source_PropertyChanged;
                    this.observed.Add(source);
                }
                else if (source is FrameworkElement && parts[i] == "DataContext")
                {
                    ((FrameworkElement)source).DataContextChanged += this.OnPathChanged;
                    this.observed.Add(source);
                }

                PropertyInfo property = i < parts.Length - 1 ? source.GetType().GetProperty(parts[i], BindingFlags.Public | BindingFlags.Instance) : null;
                source = property != null ? property.GetValue(source, null) : null;
            }
        }

        private void Source_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string path = this.ParentBinding.Path != null ? this.ParentBinding.Path.Path : string.Empty;
            if (string.IsNullOrEmpty(e.PropertyName) || Array.IndexOf(path.Split('.'), e.PropertyName) >= 0)
            {
                this.OnPathChanged();
            }
        }

        private void OnPathChanged()
        {
            // This stub posts a change notice raised on another thread to the target's dispatcher.
            // On the platform, a binding updated from such a notice fails with an invalid
            // cross-thread access error.
            if (this.target.Dispatcher.CheckAccess())
            {
                this.Refresh();
            }
            else
            {
                this.target.Dispatcher.BeginInvoke(this.Refresh);
            }
        }
    }
}

namespace System.Windows
{
    using System.Collections.Generic;
    using System.Windows.Data;

    /// <summary>Binding support of FrameworkElement.</summary>
    public partial class FrameworkElement
    {
        private Dictionary<DependencyProperty, BindingExpression> bindings;

        private bool settingBoundValue;

        /// <summary>Raised when the DataContext this element sees changed (bindings through it follow).</summary>
        internal event Action DataContextChanged;

        public BindingExpression SetBinding(DependencyProperty dp, Binding binding)
        {
            if (dp == null)
            {
                throw new ArgumentNullException("dp");
            }

            if (binding == null)
            {
                throw new ArgumentNullException("binding");
            }

            if (this.bindings == null)
            {
                this.bindings = new Dictionary<DependencyProperty, BindingExpression>();
            }

            BindingExpression old;
            if (this.bindings.TryGetValue(dp, out old))
            {
                old.Detach();
            }

            BindingExpression expression = new BindingExpression(this, dp, binding);
            this.bindings[dp] = expression;
            expression.Refresh();
            return expression;
        }

        public BindingExpression GetBindingExpression(DependencyProperty dp)
        {
            BindingExpression expression;
            return this.bindings != null && this.bindings.TryGetValue(dp, out expression) ? expression : null;
        }

        internal void SetBoundValue(DependencyProperty dp, object value)
        {
            this.settingBoundValue = true;
            try
            {
                this.SetValue(dp, value);
            }
            finally
            {
                this.settingBoundValue = false;
            }
        }

        /// <summary>Refreshes this element's bindings and its children's when the DataContext they see changed
        /// (a child's DataContext binding reads this DataContext again).</summary>
        internal void OnDataContextChanged()
        {
            if (this.DataContextChanged != null)
            {
                this.DataContextChanged();
            }

            if (this.bindings != null)
            {
                foreach (KeyValuePair<DependencyProperty, BindingExpression> pair in new List<KeyValuePair<DependencyProperty, BindingExpression>>(this.bindings))
                {
                    if (pair.Key != DataContextProperty)
                    {
                        pair.Value.Refresh();
                    }
                }
            }

            foreach (object child in new List<object>(this.LogicalChildren))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null)
                {
                    element.OnParentDataContextChanged();
                }
            }
        }

        /// <summary>The element joined a parent or its parent's DataContext changed: a DataContext binding is
        /// read again; an inherited DataContext refreshes the bindings.</summary>
        internal void OnParentDataContextChanged()
        {
            BindingExpression own = this.GetBindingExpression(DataContextProperty);
            if (own != null)
            {
                own.Refresh();
            }
            else if (this.ReadLocalValue(DataContextProperty) == DependencyProperty.UnsetValue)
            {
                this.OnDataContextChanged();
            }
        }

        /// <summary>A local value replaces a OneWay binding; TwoWay bindings with PropertyChanged write back.</summary>
        internal void OnBoundPropertySet(DependencyProperty dp)
        {
            BindingExpression expression;
            if (this.settingBoundValue || this.bindings == null || !this.bindings.TryGetValue(dp, out expression))
            {
                return;
            }

            if (expression.ParentBinding.Mode == BindingMode.TwoWay)
            {
                // With Default, this stub writes back on every set of the target property. On the
                // platform, Default for TextBox.Text writes back only when the box loses focus.
                if (expression.ParentBinding.UpdateSourceTrigger != UpdateSourceTrigger.Explicit)
                {
                    expression.UpdateSource();
                }
            }
            else
            {
                expression.Detach();
                this.bindings.Remove(dp);
            }
        }
    }
}

namespace Toolkit.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class for objects that notify bindings of property changes. It carries no data
    /// members itself, so derived data contracts serialize only their own members.
    /// </summary>
    [DataContract(Namespace = "")]
    public abstract class NotifyPropertyBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the NotifyPropertyBase class.
        /// </summary>
        protected NotifyPropertyBase()
        {
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the property the expression reads, e.g. <c>() => this.Name</c>.
        /// </summary>
        /// <typeparam name="T">The property type.</typeparam>
        /// <param name="property">An expression reading the property.</param>
        protected void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            this.NotifyPropertyChanged(GetPropertyName(property));
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged when the value differs.
        /// </summary>
        /// <typeparam name="T">The field type.</typeparam>
        /// <param name="field">The backing field.</param>
        /// <param name="value">The new value.</param>
        /// <param name="propertyName">The property name (the calling property when left out).</param>
        /// <returns>True if the value changed.</returns>
        protected bool SetPropertyValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            this.NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Sets the field and raises PropertyChanged, for the property the expression reads, when
        /// the value differs.
        /// </summary>
        /// <typeparam name="T">The field type.</typeparam>
        /// <param name="field">The backing field.</param>
        /// <param name="value">The new value.</param>
        /// <param name="property">An expression reading the property.</param>
        /// <returns>True if the value changed.</returns>
        protected bool SetPropertyValue<T>(ref T field, T value, Expression<Func<T>> property)
        {
            return this.SetPropertyValue(ref field, value, GetPropertyName(property));
        }

        /// <summary>
        /// Gets the name of the member an expression reads.
        /// </summary>
        /// <typeparam name="T">The property type.</typeparam>
        /// <param name="property">An expression reading a property.</param>
        /// <returns>The property name.</returns>
        private static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            MemberExpression member = property.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must read a property.", "property");
            }

            return member.Member.Name;
        }
    }
}

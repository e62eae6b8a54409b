using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Toolkit
{
    /// <summary>
    /// Provides access to glyph related attached properties.
    /// </summary>
    public static class Flyout
    {
        /// <summary>
        /// Implements the GlyphMargin attached property.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "false positive")]
        public static readonly DependencyProperty GlyphMarginProperty = DependencyProperty.RegisterAttached("GlyphMargin", typeof(Thickness), typeof(Flyout), new PropertyMetadata(new Thickness(0)));

        /// <summary>
        /// Gets the value of the GlyphMaring attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object from which the property value is read.</param>
        /// <returns>The glyph margin property of the dependencyObject.</returns>
        public static Thickness GetGlyphMargin(DependencyObject dependencyObject)
        {
            // The check runs before GetValue so that a null target reports the argument name
            // instead of a NullReferenceException.
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Objects that were never set yield the registered default, a zero Thickness, so the
            // unboxing cast never sees null.
            return (Thickness)dependencyObject.GetValue(GlyphMarginProperty);
        }

        /// <summary>
        /// Sets the value the value fo the GlyphMargin attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object to which the attached property is written.</param>
        /// <param name="value">The needed Thickness value.</param>
        public static void SetGlyphMargin(DependencyObject dependencyObject, Thickness value)
        {
            // The static Get/Set pair, named after the registered "GlyphMargin", is what lets XAML
            // use Flyout.GlyphMargin attribute syntax.
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // A local value set here overrides styles and the default until ClearValue is called
            // with GlyphMarginProperty.
            dependencyObject.SetValue(GlyphMarginProperty, value);
        }

        /// <summary>
        /// Implements the GlyphPoints attached property.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "false positive")]
        public static readonly DependencyProperty GlyphPointsProperty = DependencyProperty.RegisterAttached("GlyphPoints", typeof(PointCollection), typeof(Flyout), new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the GlyphPoints attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object from which the property value is read.</param>
        /// <returns>The glyph point property of the dependencyObject.</returns>
        public static PointCollection GetGlyphPoints(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // The registered default is null, so this returns null until a collection is set, and
            // callers must handle that.
            return (PointCollection)dependencyObject.GetValue(GlyphPointsProperty);
        }

        /// <summary>
        /// Sets the glyph point of the GlyphPoints attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object to which the attached property is written.</param>
        /// <param name="value">The needed PointCollection value.</param>
        public static void SetGlyphPoints(DependencyObject dependencyObject, PointCollection value)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Null is accepted, after which GetGlyphPoints returns null just as it does for an
            // object that was never set.
            dependencyObject.SetValue(GlyphPointsProperty, value);
        }

        /// <summary>
        /// Implements the VerticalAlignment attached property.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "false positive")]
        public static readonly DependencyProperty VerticalAlignmentProperty = DependencyProperty.RegisterAttached("VerticalAlignment", typeof(VerticalAlignment), typeof(Flyout), new PropertyMetadata(VerticalAlignment.Top));

        /// <summary>
        /// Gets the value of the VerticalAlignment attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object from which the property value is read.</param>
        /// <returns>The vertical alignment property of the dependencyObject.</returns>
        public static VerticalAlignment GetVerticalAlignment(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Objects that were never set yield Top, the registered default, regardless of the
            // element's own VerticalAlignment.
            return (VerticalAlignment)dependencyObject.GetValue(VerticalAlignmentProperty);
        }

        /// <summary>
        /// Sets the value of the VerticalAlignment attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object to which the attached property is written.</param>
        /// <param name="value">The needed VerticalAlignment value.</param>
        public static void SetVerticalAlignment(DependencyObject dependencyObject, VerticalAlignment value)
        {
            // Any VerticalAlignment value is accepted, Stretch included, because no validation or
            // change callback is registered.
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Setting this does not move the element itself; only code that reads
            // Flyout.VerticalAlignment acts on it.
            dependencyObject.SetValue(VerticalAlignmentProperty, value);
        }

        /// <summary>
        /// Implements the HorizontalAlignment attached property.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "false positive")]
        public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.RegisterAttached("HorizontalAlignment", typeof(HorizontalAlignment), typeof(Flyout), new PropertyMetadata(HorizontalAlignment.Right));

        /// <summary>
        /// Gets the value of the HorizontalAlignment attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object from which the property value is read.</param>
        /// <returns>The horizontal alignment property of the dependencyObject.</returns>
        public static HorizontalAlignment GetHorizontalAlignment(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Objects that were never set yield Right, independent of the element's own
            // HorizontalAlignment.
            return (HorizontalAlignment)dependencyObject.GetValue(HorizontalAlignmentProperty);
        }

        /// <summary>
        /// Sets the value of the HorizontalAlignment attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object to which the attached property is written.</param>
        /// <param name="value">The needed HorizontalAlignment value.</param>
        public static void SetHorizontalAlignment(DependencyObject dependencyObject, HorizontalAlignment value)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Setting this does not move the element itself; only code that reads
            // Flyout.HorizontalAlignment acts on it.
            dependencyObject.SetValue(HorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Implements the Margin attached property.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "false positive")]
        public static readonly DependencyProperty MarginProperty = DependencyProperty.RegisterAttached("Margin", typeof(Thickness), typeof(Flyout), new PropertyMetadata(new Thickness(0)));
        
        /// <summary>
        /// Gets the value of the Margin attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object from which the property value is read.</param>
        /// <returns>The margin property of the dependencyObject.</returns>
        public static Thickness GetMargin(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // Objects that were never set yield a zero Thickness.
            return (Thickness)dependencyObject.GetValue(MarginProperty);
        }

        /// <summary>
        /// Sets the value of the Margin attached property
        /// to a given DependencyObject.
        /// </summary>
        /// <param name="dependencyObject">The object to which the attached property is written.</param>
        /// <param name="value">The needed Thickness value.</param>
        public static void SetMargin(DependencyObject dependencyObject, Thickness value)
        {
            // No change callback is registered, so setting Margin triggers nothing in Flyout
            // itself; consumers must read the value.
            if (dependencyObject == null)
            {
                throw new ArgumentNullException("dependencyObject");
            }

            // With Flyout as the owner type, this is a separate property from
            // FrameworkElement.Margin; setting it leaves the element's own margin unchanged.
            dependencyObject.SetValue(MarginProperty, value);
        }
    }
}

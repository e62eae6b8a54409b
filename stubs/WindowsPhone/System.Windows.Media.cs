// Stands in for the Windows Phone platform's System.Windows.Media namespace (brushes, colours,
// fonts, transforms as plain values).
namespace System.Windows.Media
{
    using System;
    using System.Windows;

    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", this.A, this.R, this.G, this.B);
        }
    }

    public abstract class Brush : DependencyObject
    {
        /// <summary>
        /// A plain auto-property that starts at 0 in this stub, whereas the platform's
        /// Brush.Opacity defaults to 1.
        /// </summary>
        public double Opacity { get; set; }
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush()
        {
        }

        public SolidColorBrush(Color color)
        {
            this.Color = color;
        }

        public Color Color { get; set; }
    }

    public class FontFamily
    {
        public FontFamily(string familyName)
        {
            this.Source = familyName;
        }

        public string Source { get; private set; }
    }

    public abstract class GeneralTransform : DependencyObject
    {
        public abstract Point Transform(Point point);
    }

    public abstract class Transform : GeneralTransform
    {
    }
}

namespace System.Windows.Media
{
    /// <summary>Named colours.</summary>
    public static partial class Colors
    {
        public static Color Black
        {
            get { return Color.FromArgb(255, 0, 0, 0); }
        }

        public static Color White
        {
            get { return Color.FromArgb(255, 255, 255, 255); }
        }

        public static Color Transparent
        {
            get { return Color.FromArgb(0, 255, 255, 255); }
        }

        public static Color Red
        {
            get { return Color.FromArgb(255, 255, 0, 0); }
        }

        public static Color Green
        {
            get { return Color.FromArgb(255, 0, 128, 0); }
        }

        public static Color Blue
        {
            get { return Color.FromArgb(255, 0, 0, 255); }
        }
    }
}

namespace System.Windows.Media
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;

    public sealed class TranslateTransform : Transform
    {
        public static readonly DependencyProperty XProperty =
            DependencyProperty.Register("X", typeof(double), typeof(TranslateTransform), new PropertyMetadata(0.0));

        public static readonly DependencyProperty YProperty =
            DependencyProperty.Register("Y", typeof(double), typeof(TranslateTransform), new PropertyMetadata(0.0));

        public double X
        {
            get { return (double)this.GetValue(XProperty); }
            set { this.SetValue(XProperty, value); }
        }

        public double Y
        {
            get { return (double)this.GetValue(YProperty); }
            set { this.SetValue(YProperty, value); }
        }

        public override Point Transform(Point point)
        {
            return new Point(point.X + this.X, point.Y + this.Y);
        }
    }

    public sealed class ScaleTransform : Transform
    {
        public static readonly DependencyProperty ScaleXProperty =
            DependencyProperty.Register("ScaleX", typeof(double), typeof(ScaleTransform), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ScaleYProperty =
            DependencyProperty.Register("ScaleY", typeof(double), typeof(ScaleTransform), new PropertyMetadata(1.0));

        public double ScaleX
        {
            get { return (double)this.GetValue(ScaleXProperty); }
            set { this.SetValue(ScaleXProperty, value); }
        }

        public double ScaleY
        {
            get { return (double)this.GetValue(ScaleYProperty); }
            set { this.SetValue(ScaleYProperty, value); }
        }

        public double CenterX { get; set; }

        public double CenterY { get; set; }

        public override Point Transform(Point point)
        {
            return new Point(this.CenterX + ((point.X - this.CenterX) * this.ScaleX), this.CenterY + ((point.Y - this.CenterY) * this.ScaleY));
        }
    }

    public sealed class CompositeTransform : Transform
    {
        public static readonly DependencyProperty TranslateXProperty =
            DependencyProperty.Register("TranslateX", typeof(double), typeof(CompositeTransform), new PropertyMetadata(0.0));

        public static readonly DependencyProperty TranslateYProperty =
            DependencyProperty.Register("TranslateY", typeof(double), typeof(CompositeTransform), new PropertyMetadata(0.0));

        public static readonly DependencyProperty ScaleXProperty =
            DependencyProperty.Register("ScaleX", typeof(double), typeof(CompositeTransform), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ScaleYProperty =
            DependencyProperty.Register("ScaleY", typeof(double), typeof(CompositeTransform), new PropertyMetadata(1.0));

        public double TranslateX
        {
            get { return (double)this.GetValue(TranslateXProperty); }
            set { this.SetValue(TranslateXProperty, value); }
        }

        public double TranslateY
        {
            get { return (double)this.GetValue(TranslateYProperty); }
            set { this.SetValue(TranslateYProperty, value); }
        }

        public double ScaleX
        {
            get { return (double)this.GetValue(ScaleXProperty); }
            set { this.SetValue(ScaleXProperty, value); }
        }

        public double ScaleY
        {
            get { return (double)this.GetValue(ScaleYProperty); }
            set { this.SetValue(ScaleYProperty, value); }
        }

        /// <summary>
        /// This scales about the origin and then translates; the platform's CompositeTransform also
        /// has Rotation, SkewX, SkewY, CenterX and CenterY, none of which exist or take effect
        /// here.
        /// </summary>
        public override Point Transform(Point point)
        {
            return new Point((point.X * this.ScaleX) + this.TranslateX, (point.Y * this.ScaleY) + this.TranslateY);
        }
    }

    public sealed class TransformCollection : Collection<Transform>
    {
    }

    public sealed class TransformGroup : Transform
    {
        public TransformGroup()
        {
            this.Children = new TransformCollection();
        }

        public TransformCollection Children { get; set; }

        public override Point Transform(Point point)
        {
            foreach (Transform child in this.Children)
            {
                point = child.Transform(point);
            }

            return point;
        }
    }

    public sealed class PointCollection : List<Point>
    {
    }

    public abstract class ImageSource : DependencyObject
    {
    }

    /// <summary>Walks the element tree (the logical tree here: content, children, template root).</summary>
    public static class VisualTreeHelper
    {
        public static int GetChildrenCount(DependencyObject reference)
        {
            return Children(reference).Count;
        }

        public static DependencyObject GetChild(DependencyObject reference, int childIndex)
        {
            return Children(reference)[childIndex];
        }

        public static DependencyObject GetParent(DependencyObject reference)
        {
            FrameworkElement element = reference as FrameworkElement;
            return element != null ? element.Parent : null;
        }

        private static List<DependencyObject> Children(DependencyObject reference)
        {
            List<DependencyObject> children = new List<DependencyObject>();
            FrameworkElement element = reference as FrameworkElement;
            if (element != null)
            {
                foreach (object child in element.LogicalChildren)
                {
                    DependencyObject dependencyObject = child as DependencyObject;
                    if (dependencyObject != null)
                    {
                        children.Add(dependencyObject);
                    }
                }
            }

            return children;
        }
    }
}

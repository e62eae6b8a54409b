namespace GamesHub.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// A progress bar that draws itself as an arc around a pivot point.
    /// </summary>
    public partial class RadialProgressBar : UserControl
    {
        /// <summary>Registration for the Size property.</summary>
        private static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size",
            typeof(double),
            typeof(RadialProgressBar),
            new PropertyMetadata(0.0, (d, e) => ((RadialProgressBar)d).RefreshVisuals()));

        /// <summary>
        /// Property registration for the thickness of the arc.
        /// </summary>
        private static readonly DependencyProperty StrokeWidthProperty = DependencyProperty.Register(
            "StrokeWidth",
            typeof(double),
            typeof(RadialProgressBar),
            new PropertyMetadata(0.0, (d, e) => ((RadialProgressBar)d).RefreshVisuals()));

        /// <summary>
        /// Property registration for the progress percent.
        /// </summary>
        private static readonly DependencyProperty PercentProperty = DependencyProperty.Register(
            "Percent",
            typeof(double),
            typeof(RadialProgressBar),
            new PropertyMetadata(0.0, (d, e) => ((RadialProgressBar)d).RefreshVisuals()));

        /// <summary>
        /// Property registration for the background color.
        /// </summary>
        private static readonly DependencyProperty BackgroundBrushProperty = DependencyProperty.Register(
            "BackgroundBrush",
            typeof(Brush),
            typeof(RadialProgressBar),
            new PropertyMetadata(null, (d, e) => ((RadialProgressBar)d).RefreshVisuals()));

        /// <summary>
        /// Property registration for the foreground color.
        /// </summary>
        private static readonly DependencyProperty ForegroundBrushProperty = DependencyProperty.Register(
            "ForegroundBrush",
            typeof(Brush),
            typeof(RadialProgressBar),
            new PropertyMetadata(null, (d, e) => ((RadialProgressBar)d).RefreshVisuals()));
        
        /// <summary>
        /// Initializes a new instance of the <see cref="RadialProgressBar"/> class.
        /// </summary>
        public RadialProgressBar()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the size of the component (width and height of the canvas)
        /// </summary>
        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the widht of the progress bar's arcs.
        /// </summary>
        public double StrokeWidth
        {
            get { return (double)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the percentage of completion, between 0 and 100.
        /// </summary>
        public double Percent
        {
            get { return (double)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used to draw the background arc.
        /// </summary>
        public Brush BackgroundBrush
        {
            get { return (Brush)GetValue(BackgroundBrushProperty); }
            set { SetValue(BackgroundBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used to draw the foreground arc.
        /// </summary>
        public Brush ForegroundBrush
        {
            get { return (Brush)GetValue(ForegroundBrushProperty); }
            set { SetValue(ForegroundBrushProperty, value); }
        }

        /// <summary>
        /// Clamps a value to a specified range.
        /// </summary>
        /// <param name="val">The value to clamp.</param>
        /// <param name="min">The minumum value.</param>
        /// <param name="max">The maximum value.</param>
        /// <returns>The clamped value.</returns>
        private static double Clamp(double val, double min, double max)
        {
            // A NaN fails both comparisons and is returned unchanged.
            if (val < min)
            {
                return min;
            }
            else if (val > max)
            {
                return max;
            }

            return val;
        }

        /// <summary>
        /// Linear interpolates between two values using a given percentage.
        /// </summary>
        /// <param name="from">The value to interpolate from.</param>
        /// <param name="to">The value to interpolate to.</param>
        /// <param name="s">The percentage as a value of [0.0, 1.0] that represents the distance of the interpolated value between value one and value two.</param>
        /// <returns>The interpolated value.</returns>
        private static double Lerp(double from, double to, double s)
        {
            // For example, Lerp(0, 10, 0.25) is 2.5; an s outside 0 to 1 extrapolates.
            return from + ((to - from) * s);
        }

        /// <summary>
        /// Refreshes all the coordinates and properties of the sub-elements.
        /// </summary>
        private void RefreshVisuals()
        {
            // Pulling the radius in by half the stroke keeps the stroke inside the canvas: Size
            // 100 and StrokeWidth 10 give center 50 and radius 45.
            var centerPoint = this.Size / 2.0;
            var halfStroke = this.StrokeWidth / 2.0;
            var radius = centerPoint - halfStroke;

            // At exactly 100% the arc's end point would equal its start, and an arc between
            // identical points draws nothing, so the fraction stops just short of 1.
            var percent = Clamp(this.Percent / 100.0, 0.0, 0.9999);
            // The angle runs from π/2 at the top through one full clockwise turn to -3π/2; 25%
            // gives π/2 - 2π × 0.25 = 0, the right-hand side.
            var angle = Lerp(Math.PI / 2.0, -Math.PI / 2.0 - Math.PI, percent);

            // Every setting defaults to 0 or null, so nothing shows until Size, StrokeWidth and
            // the brushes are set.
            this.RootCanvas.Width = this.Size;
            this.RootCanvas.Height = this.Size;
            
            // An Ellipse keeps its stroke inside its bounds, so a full-size Ellipse draws its ring
            // on the same radius as the foreground arc.
            this.BackgroundArc.Width = this.Size;
            this.BackgroundArc.Height = this.Size;
            this.BackgroundArc.Stroke = this.BackgroundBrush;
            this.BackgroundArc.StrokeThickness = this.StrokeWidth;

            this.ForegroundPath.Stroke = this.ForegroundBrush;
            this.ForegroundPath.StrokeThickness = this.StrokeWidth;

            // The start point (center, halfStroke) is the top of that radius circle, e.g. (50, 5).
            this.ForegroundStart.StartPoint = new Point(centerPoint, halfStroke);
            this.ForegroundArc.Size = new Size(radius, radius);
            // Sweeps over 180 degrees need the large-arc flag; this tests the unclamped Percent,
            // so values above 100 still set it.
            this.ForegroundArc.IsLargeArc = this.Percent > 50;

            // Y is negated because screen Y grows downward; at 50% the angle is -π/2, giving
            // (center, center + radius), the bottom.
            this.ForegroundArc.Point = new Point
            {
                X = centerPoint + Math.Cos(angle) * radius,
                Y = centerPoint + Math.Sin(angle) * -radius
            };
        }
    }
}

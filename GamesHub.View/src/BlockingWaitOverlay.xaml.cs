namespace GamesHub.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using DependObj = System.Windows.DependencyObject;

    /// <summary>
    /// A control that superimposes a blocking, modal UI when present.
    /// </summary>
    public partial class BlockingWaitOverlay : UserControl
    {
        /// <summary>
        /// The dependency property for the Text variable.
        /// </summary>
        private static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(BlockingWaitOverlay),
            new PropertyMetadata(null, (d, e) => ((BlockingWaitOverlay)d).RefreshVisuals()));

        /// <summary>
        /// The dependency property backing BackgroundColor.
        /// </summary>
        private static readonly DependencyProperty BackgroundColorProperty = DependencyProperty.Register(
            "BackgroundColor",
            typeof(Color),
            typeof(BlockingWaitOverlay),
            new PropertyMetadata(Colors.DarkGray, (d, e) => ((BlockingWaitOverlay)d).RefreshVisuals()));

        /// <summary>
        /// The dependency property backing OverlayOpacity.
        /// </summary>
        private static readonly DependencyProperty OverlayOpacityProperty = DependencyProperty.Register(
            "OverlayOpacity",
            typeof(double),
            typeof(BlockingWaitOverlay),
            new PropertyMetadata(0.8, (d, e) => ((BlockingWaitOverlay)d).RefreshVisuals()));

        /// <summary>
        /// The dependency property backing OverlayVisibility.
        /// </summary>
        private static readonly DependencyProperty OverlayVisibilityProperty = DependencyProperty.Register(
            "OverlayVisibility",
            typeof(Visibility),
            typeof(BlockingWaitOverlay),
            new PropertyMetadata(Visibility.Visible, (d, e) => ((BlockingWaitOverlay)d).RefreshVisuals()));

        /// <summary>
        /// Initializes a new instance of the <see cref="BlockingWaitOverlay"/> class.
        /// </summary>
        public BlockingWaitOverlay()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the background color when present.
        /// </summary>
        public Color BackgroundColor
        {
            get { return (Color)this.GetValue(BackgroundColorProperty); }
            set { this.SetValue(BackgroundColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the opacity of the Wait Overlay when it is presented.
        /// </summary>
        /// <value>
        /// The opacity.
        /// </value>
        public double OverlayOpacity
        {
            get { return (double)this.GetValue(OverlayOpacityProperty); }
            set { this.SetValue(OverlayOpacityProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the overlay.
        /// </summary>
        /// <value>
        /// The overlay visibility.
        /// </value>
        public Visibility OverlayVisibility
        {
            get { return (Visibility)this.GetValue(OverlayVisibilityProperty); }
            set { this.SetValue(OverlayVisibilityProperty, value); }
        }

        /// <summary>
        /// Consumes the data bindings and reconfigures the in-world textbox to match.
        /// </summary>
        private void RefreshVisuals()
        {
            // Runs only from the property-changed callbacks, which do not fire for default values,
            // so DarkGray, 0.8 and Visible take effect only after some property is set. A change
            // to any one property rewrites all four visuals.
            this.TextBlock.Text = this.Text;
            // A new brush is built on every change of any of the four properties.
            this.Background = new SolidColorBrush { Color = this.BackgroundColor };
            // Opacity applies to the whole control, so the text fades along with the background.
            this.Opacity = this.OverlayOpacity;
            // Visibility set on this control directly is overwritten by OverlayVisibility on the
            // next property change.
            this.Visibility = this.OverlayVisibility;
        }
    }
}

namespace Toolkit
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Represents an icon button that changes its image on down-pressed. If the press 
    /// is released inside the button, the Click event will fire also.
    /// </summary>
    public class IconButton : Button
    {
        /// <summary>
        /// The DependencyProperty to hold the unselected image.
        /// </summary>
        private static readonly DependencyProperty UnpressedImageSourceProperty =
            DependencyProperty.Register(
                "UnpressedImageSource",
                typeof(ImageSource),
                typeof(IconButton),
                new PropertyMetadata(null));

        /// <summary>
        /// The DependencyProperty to hold the selected image.
        /// </summary>
        private static readonly DependencyProperty PressedImageSourceProperty =
            DependencyProperty.Register(
                "PressedImageSource",
                typeof(ImageSource),
                typeof(IconButton),
                new PropertyMetadata(null));

        /// <summary>
        /// Initializes a new instance of the IconButton class.
        /// </summary>
        public IconButton()
        {
            // Makes the control look up the default style keyed on IconButton rather than Button.
            // Without it, the base Button style and template apply.
            this.DefaultStyleKey = typeof(IconButton);
        }

        /// <summary>
        /// Gets or sets the image to display for the button when unpressed.
        /// </summary>
        public ImageSource UnpressedImageSource
        {
            // Backed only by GetValue and SetValue. XAML, styles and bindings set the dependency
            // property directly, so logic added to this wrapper would be bypassed. The registered
            // name must stay equal to the property name.
            get { return (ImageSource)this.GetValue(IconButton.UnpressedImageSourceProperty); }
            set { this.SetValue(IconButton.UnpressedImageSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image to display for the button when pressed.
        /// </summary>
        public ImageSource PressedImageSource
        {
            // Same rules as UnpressedImageSource. Both default to null until set.
            get { return (ImageSource)this.GetValue(IconButton.PressedImageSourceProperty); }
            set { this.SetValue(IconButton.PressedImageSourceProperty, value); }
        }
    }
}

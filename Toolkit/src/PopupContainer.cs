namespace Toolkit
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Hosts one element inside the shell's popup, over the page.
    /// </summary>
    public class PopupContainer : UserControl
    {
        /// <summary>
        /// How long the content takes to fade in when shown with a transition.
        /// </summary>
        private static readonly TimeSpan FadeInDuration = TimeSpan.FromMilliseconds(200);

        /// <summary>
        /// The grid holding the shown element.
        /// </summary>
        private readonly Grid layoutRoot = new Grid();

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupContainer"/> class.
        /// </summary>
        public PopupContainer()
        {
            this.Content = this.layoutRoot;
        }

        /// <summary>
        /// Shows <paramref name="content"/> in the container, replacing what it showed before.
        /// </summary>
        /// <param name="content">The element to show.</param>
        /// <param name="useTransition">True to fade the content in, false to show it at once.</param>
        public void Show(FrameworkElement content, bool useTransition)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            this.layoutRoot.Children.Clear();
            this.layoutRoot.Children.Add(content);

            if (useTransition)
            {
                content.Opacity = 0.0;
                var fadeIn = new DoubleAnimation { To = 1.0, Duration = new Duration(FadeInDuration) };
                Storyboard.SetTarget(fadeIn, content);
                Storyboard.SetTargetProperty(fadeIn, new PropertyPath(UIElement.OpacityProperty));
                var storyboard = new Storyboard();
                storyboard.Children.Add(fadeIn);
                storyboard.Begin();
            }
        }

        /// <summary>
        /// Removes the shown element.
        /// </summary>
        public void ClearContent()
        {
            this.layoutRoot.Children.Clear();
        }
    }
}

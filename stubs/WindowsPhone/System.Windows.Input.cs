// Stands in for the Windows Phone platform's System.Windows.Input namespace (input scopes and
// gesture event args; ICommand comes from .NET itself).
namespace System.Windows.Input
{
    public class InputScope
    {
    }
}

namespace System.Windows.Input
{
    using System.Windows;

    /// <summary>Tap, double tap and hold.</summary>
    public class GestureEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }

        public Point GetPosition(UIElement relativeTo)
        {
            return new Point(0, 0);
        }
    }

    public class ManipulationStartedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }

        /// <summary>Gets a value indicating whether Complete was called.</summary>
        public bool IsCompleted { get; private set; }

        public void Complete()
        {
            this.IsCompleted = true;
        }
    }

    public class ManipulationDelta
    {
        public Point Translation { get; set; }

        public Point Scale { get; set; }
    }

    public class ManipulationDeltaEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }

        public ManipulationDelta DeltaManipulation { get; set; }

        public void Complete()
        {
        }
    }

    public class ManipulationCompletedEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
    }

    public class MouseButtonEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }

        public Point GetPosition(UIElement relativeTo)
        {
            return new Point(0, 0);
        }
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

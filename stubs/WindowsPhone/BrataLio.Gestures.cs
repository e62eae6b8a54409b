// Stands in for the Windows Phone toolkit's GestureService and GestureListener (used by
// BrataLio.BaseUI's PageFlipper for swipes, pinches and taps). There is no touch screen here: the
// listener's events fire only when the host drags a finger over the element (Drag), pinches two
// fingers on it (Pinch) or taps it (PerformTap, PerformDoubleTap).
namespace Microsoft.Phone.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// The gesture listener attached to an element; made on the first request.
    /// </summary>
    public static class GestureService
    {
        private static readonly DependencyProperty GestureListenerProperty =
            DependencyProperty.RegisterAttached("GestureListener", typeof(GestureListener), typeof(GestureService), null);

        public static GestureListener GetGestureListener(DependencyObject obj)
        {
            GestureListener listener = (GestureListener)obj.GetValue(GestureListenerProperty);
            if (listener == null)
            {
                listener = new GestureListener();
                obj.SetValue(GestureListenerProperty, listener);
            }

            return listener;
        }
    }

    /// <summary>
    /// Raises the gestures made on its element.
    /// </summary>
    public class GestureListener
    {
        public event EventHandler<GestureEventArgs> Tap;

        public event EventHandler<GestureEventArgs> DoubleTap;

        public event EventHandler<DragStartedGestureEventArgs> DragStarted;

        public event EventHandler<DragDeltaGestureEventArgs> DragDelta;

        public event EventHandler<DragCompletedGestureEventArgs> DragCompleted;

        public event EventHandler<PinchStartedGestureEventArgs> PinchStarted;

        public event EventHandler<PinchGestureEventArgs> PinchDelta;

        public event EventHandler<PinchGestureEventArgs> PinchCompleted;

        /// <summary>
        /// Host side: a finger is dragged slowly by the given pixels and lifted; the drag runs along
        /// the axis it moved most on (horizontal when equal), as the toolkit decides it.
        /// </summary>
        public void Drag(double horizontalChange, double verticalChange)
        {
            Orientation direction = Math.Abs(horizontalChange) >= Math.Abs(verticalChange) ? Orientation.Horizontal : Orientation.Vertical;
            if (this.DragStarted != null)
            {
                this.DragStarted(this, new DragStartedGestureEventArgs { Direction = direction });
            }

            if (this.DragDelta != null)
            {
                this.DragDelta(this, new DragDeltaGestureEventArgs { Direction = direction, HorizontalChange = horizontalChange, VerticalChange = verticalChange });
            }

            if (this.DragCompleted != null)
            {
                this.DragCompleted(this, new DragCompletedGestureEventArgs { Direction = direction, HorizontalChange = horizontalChange, VerticalChange = verticalChange });
            }
        }

        /// <summary>
        /// Host side: two fingers touch at the given points (relative to the element), move until
        /// their distance is <paramref name="distanceRatio"/> times the first, and lift.
        /// </summary>
        public void Pinch(Point first, Point second, double distanceRatio)
        {
            if (this.PinchStarted != null)
            {
                this.PinchStarted(this, new PinchStartedGestureEventArgs(first, second));
            }

            if (this.PinchDelta != null)
            {
                this.PinchDelta(this, new PinchGestureEventArgs { DistanceRatio = distanceRatio });
            }

            if (this.PinchCompleted != null)
            {
                this.PinchCompleted(this, new PinchGestureEventArgs { DistanceRatio = distanceRatio });
            }
        }

        /// <summary>Host side: a finger taps the element once.</summary>
        public void PerformTap()
        {
            if (this.Tap != null)
            {
                this.Tap(this, new GestureEventArgs());
            }
        }

        /// <summary>Host side: a finger taps the element twice quickly; the first tap is raised as a Tap, as the toolkit does.</summary>
        public void PerformDoubleTap()
        {
            this.PerformTap();
            if (this.DoubleTap != null)
            {
                this.DoubleTap(this, new GestureEventArgs());
            }
        }
    }
}

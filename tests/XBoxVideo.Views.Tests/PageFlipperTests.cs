namespace XBoxVideo.Views.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using BrataLio.BaseUI;
    using Microsoft.Phone.Controls;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    [Collection("app")]
    public class PageFlipperTests
    {
        /// <summary>
        /// A PageFlipper shown as shipped takes its default template from BrataLio.BaseUI's
        /// Themes/generic.xaml; given its pages and at once SelectedIndex 1, it opens at the second
        /// page; a tap does not zoom it (EnableScaling is false); a finger dragged left past the
        /// swipe threshold slides the next page onto the screen and one dragged right the previous,
        /// each raising SelectionChanged after the slide, with EnableScaling false, true, and false
        /// again.
        /// </summary>
        [Fact]
        public void OpensAtItsPageAndTurnsBySwipesWhateverEnableScaling()
        {
            var changed = new SemaphoreSlim(0);
            PageFlipper flipper = Show(changed, false);
            OnUI(() => Assert.Equal("-1:One 0:Two 1:Three", Slots(flipper)));

            OnUI(() => GestureService.GetGestureListener(flipper).PerformTap());
            OnUI(() => Assert.Equal("page x1 at (0, 0)", Zoom(flipper)));
            Swipe(flipper, changed, -150, "-1:Two 0:Three 1:");
            OnUI(() => flipper.EnableScaling = true);
            Swipe(flipper, changed, 150, "-1:One 0:Two 1:Three");
            OnUI(() => flipper.EnableScaling = false);
            Swipe(flipper, changed, -150, "-1:Two 0:Three 1:");
        }

        /// <summary>
        /// With EnableScaling on, a tap shows the zoom copy in place of the page and a double tap
        /// the page again; two fingers spread to twice their distance zoom the page to x2; a drag
        /// then pans it: 30 px down stays, 300 px left is pulled back to the limit (a 480 px wide
        /// page at x2 pans 240 px either way); a double tap zooms back, also straight after a drag
        /// (whose longer settle must not zoom it again), and the page swipes again.
        /// </summary>
        [Fact]
        public void WithScalingOnZoomsByTapAndPinchPansAndZoomsBack()
        {
            var changed = new SemaphoreSlim(0);
            PageFlipper flipper = Show(changed, true);
            GestureListener gestures = OnUI(() => GestureService.GetGestureListener(flipper));

            OnUI(() => gestures.PerformTap());
            Wait(() => OnUI(() => Zoom(flipper)) == "zoomed x1 at (0, 0)");
            OnUI(() => gestures.PerformDoubleTap());
            Wait(() => OnUI(() => Zoom(flipper)) == "page x1 at (0, 0)");

            OnUI(() => gestures.Pinch(new Point(200, 380), new Point(280, 420), 2));
            Wait(() => OnUI(() => Zoom(flipper)) == "zoomed x2 at (0, 0)");
            OnUI(() => gestures.Drag(-300, 30));
            Wait(() => OnUI(() => Zoom(flipper)) == "zoomed x2 at (-240, 30)");
            OnUI(() => gestures.PerformDoubleTap());
            Wait(() => OnUI(() => Zoom(flipper)) == "page x1 at (0, 0)");

            OnUI(() => gestures.Pinch(new Point(200, 380), new Point(280, 420), 2));
            Wait(() => OnUI(() => Zoom(flipper)) == "zoomed x2 at (0, 0)");
            OnUI(() =>
            {
                gestures.Drag(-100, 30);
                gestures.PerformDoubleTap();
            });
            Wait(() => OnUI(() => Zoom(flipper)) == "page x1 at (0, 0)");
            Swipe(flipper, changed, -150, "-1:Two 0:Three 1:");
            OnUI(() => Assert.Equal("page x1 at (0, 0)", Zoom(flipper)));
        }

        /// <summary>
        /// With EnableRepeating and a single page there is no other page to turn to: a finger
        /// dragged left or right past the swipe threshold lets the page slide back onto the screen.
        /// </summary>
        [Fact]
        public void WithOnePageAndRepeatingASwipeSlidesThePageBack()
        {
            PageFlipper flipper = null;
            OnUI(() =>
            {
                flipper = new PageFlipper { EnableRepeating = true };
                new Popup { Child = flipper, IsOpen = true };
                flipper.Collection = new[] { "One" };
            });
            Wait(() => OnUI(() => Slots(flipper)) == "-1:One 0:One 1:One");

            SwipeBack(flipper, -150, "-1:One 0:One 1:One");
            SwipeBack(flipper, 150, "-1:One 0:One 1:One");
        }

        /// <summary>
        /// A PageFlipper with three pages, shown in a popup as a page shows it and opened at the
        /// second page (once its SelectionChanged is raised).
        /// </summary>
        private static PageFlipper Show(SemaphoreSlim changed, bool enableScaling)
        {
            PageFlipper flipper = null;
            OnUI(() =>
            {
                flipper = new PageFlipper { EnableScaling = enableScaling };
                flipper.SelectionChanged += (sender, e) => changed.Release();
                new Popup { Child = flipper, IsOpen = true };
            });
            OnUI(() =>
            {
                flipper.Collection = new[] { "One", "Two", "Three" };
                flipper.SelectedIndex = 1;
            });
            Assert.True(changed.Wait(20000), "no SelectionChanged after opening at the second page");
            return flipper;
        }

        /// <summary>Drags a finger by <paramref name="x"/> and waits for the slide's SelectionChanged.</summary>
        private static void Swipe(PageFlipper flipper, SemaphoreSlim changed, double x, string slots)
        {
            OnUI(() => GestureService.GetGestureListener(flipper).Drag(x, 0));
            Assert.True(changed.Wait(20000), "no SelectionChanged after a drag of " + x);
            OnUI(() => Assert.Equal(slots, Slots(flipper)));
        }

        /// <summary>
        /// Drags a finger by <paramref name="x"/> (again while the pages still slide, which takes no
        /// drag) until the drag moves the pages, and waits for them to settle as
        /// <paramref name="slots"/>.
        /// </summary>
        private static void SwipeBack(PageFlipper flipper, double x, string slots)
        {
            GestureListener gestures = OnUI(() => GestureService.GetGestureListener(flipper));
            string dragged = null;
            EventHandler<DragDeltaGestureEventArgs> moved = (sender, e) => dragged = Slots(flipper);
            OnUI(() => gestures.DragDelta += moved);
            Wait(() => OnUI(() =>
            {
                gestures.Drag(x, 0);
                return dragged != null && dragged != slots;
            }));
            OnUI(() => gestures.DragDelta -= moved);
            Wait(() => OnUI(() => Slots(flipper)) == slots);
        }

        /// <summary>
        /// The template's slots (PART_Content1..3) by their X: left of (-1), on (0) and right of (1)
        /// the screen, with their pages.
        /// </summary>
        private static string Slots(PageFlipper flipper)
        {
            return string.Join(" ", Parts(flipper).Select(slot => Tuple.Create(Math.Sign(((TranslateTransform)((TransformGroup)slot.RenderTransform).Children[0]).X), slot.Content))
                .OrderBy(slot => slot.Item1).Select(slot => slot.Item1 + ":" + slot.Item2));
        }

        /// <summary>
        /// What is shown: the page on the screen or the zoom copy (PART_ScaleContent) over it (or
        /// "fading" between), with the copy's scale and pan.
        /// </summary>
        private static string Zoom(PageFlipper flipper)
        {
            var template = (FrameworkElement)VisualTreeHelper.GetChild(flipper, 0);
            var copy = (ContentControl)template.FindName("PART_ScaleContent");
            var page = Parts(flipper).Single(slot => ((TranslateTransform)((TransformGroup)slot.RenderTransform).Children[0]).X == 0);
            var scale = (ScaleTransform)((TransformGroup)copy.RenderTransform).Children[0];
            var pan = (TranslateTransform)((TransformGroup)copy.RenderTransform).Children[1];
            string shown = flipper.IsScaled && copy.Opacity == 1 && page.Opacity == 0 ? "zoomed" : !flipper.IsScaled && copy.Opacity == 0 && page.Opacity == 1 ? "page" : "fading";
            return shown + " x" + scale.ScaleX + " at (" + pan.X + ", " + pan.Y + ")";
        }

        private static ContentControl[] Parts(PageFlipper flipper)
        {
            var template = (FrameworkElement)VisualTreeHelper.GetChild(flipper, 0);
            return Enumerable.Range(1, 3).Select(n => (ContentControl)template.FindName("PART_Content" + n)).ToArray();
        }
    }
}

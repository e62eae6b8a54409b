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

    public class PageFlipperTests
    {
        /// <summary>
        /// A PageFlipper shown as shipped takes its default template from BrataLio.BaseUI's
        /// Themes/generic.xaml; given its pages and at once SelectedIndex 1, it opens at the second
        /// page; a finger dragged left past the swipe threshold slides the next page onto the screen
        /// and one dragged right the previous, each raising SelectionChanged after the slide.
        /// </summary>
        [Fact]
        public void OpensAtItsPageAndTurnsBySwipes()
        {
            var changed = new SemaphoreSlim(0);
            PageFlipper flipper = null;
            OnUI(() =>
            {
                flipper = new PageFlipper();
                flipper.SelectionChanged += (sender, e) => changed.Release();
                new Popup { Child = flipper, IsOpen = true };
            });
            OnUI(() =>
            {
                flipper.Collection = new[] { "One", "Two", "Three" };
                flipper.SelectedIndex = 1;
            });
            Assert.True(changed.Wait(20000), "no SelectionChanged after opening at the second page");
            // A reset begun with the slide would end within its 300 ms.
            Thread.Sleep(500);
            OnUI(() => Assert.Equal("-1:One 0:Two 1:Three", Slots(flipper)));

            OnUI(() => GestureService.GetGestureListener(flipper).Drag(-150, 0));
            Assert.True(changed.Wait(20000), "no SelectionChanged after swiping left");
            OnUI(() => Assert.Equal("-1:Two 0:Three 1:", Slots(flipper)));

            OnUI(() => GestureService.GetGestureListener(flipper).Drag(150, 0));
            Assert.True(changed.Wait(20000), "no SelectionChanged after swiping right");
            OnUI(() => Assert.Equal("-1:One 0:Two 1:Three", Slots(flipper)));
        }

        /// <summary>
        /// The template's slots (PART_Content1..3) by their X: left of (-1), on (0) and right of (1)
        /// the screen, with their pages.
        /// </summary>
        private static string Slots(PageFlipper flipper)
        {
            var template = (FrameworkElement)VisualTreeHelper.GetChild(flipper, 0);
            return string.Join(" ", Enumerable.Range(1, 3).Select(n => (ContentControl)template.FindName("PART_Content" + n))
                .Select(slot => Tuple.Create(Math.Sign(((TranslateTransform)((TransformGroup)slot.RenderTransform).Children[0]).X), slot.Content))
                .OrderBy(slot => slot.Item1).Select(slot => slot.Item1 + ":" + slot.Item2));
        }
    }
}

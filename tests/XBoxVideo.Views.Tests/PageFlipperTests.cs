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
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    public class PageFlipperTests
    {
        /// <summary>
        /// A PageFlipper shown as shipped takes its default template from BrataLio.BaseUI's
        /// Themes/generic.xaml; stepping SelectedIndex forward and back slides the next and then the
        /// previous page into the slot on screen and raises SelectionChanged after each slide.
        /// </summary>
        [Fact]
        public void FlipsForwardAndBackThroughItsDefaultTemplate()
        {
            var changed = new SemaphoreSlim(0);
            PageFlipper flipper = null;
            OnUI(() =>
            {
                flipper = new PageFlipper { SelectedIndex = 0, Collection = new[] { "One", "Two", "Three" } };
                flipper.SelectionChanged += (sender, e) => changed.Release();
                new Popup { Child = flipper, IsOpen = true };
            });
            OnUI(() => Assert.Equal("One", Shown(flipper)));

            OnUI(() => flipper.SelectedIndex = 1);
            Assert.True(changed.Wait(20000), "no SelectionChanged after stepping forward");
            OnUI(() => Assert.Equal("Two", Shown(flipper)));

            OnUI(() => flipper.SelectedIndex = 0);
            Assert.True(changed.Wait(20000), "no SelectionChanged after stepping back");
            OnUI(() => Assert.Equal("One", Shown(flipper)));
        }

        /// <summary>The content of the template's slot on screen (PART_Content1..3 at X 0).</summary>
        private static object Shown(PageFlipper flipper)
        {
            var template = (FrameworkElement)VisualTreeHelper.GetChild(flipper, 0);
            return Enumerable.Range(1, 3).Select(n => (ContentControl)template.FindName("PART_Content" + n))
                .Single(slot => ((TranslateTransform)((TransformGroup)slot.RenderTransform).Children[0]).X == 0).Content;
        }
    }
}

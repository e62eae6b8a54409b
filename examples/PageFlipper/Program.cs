using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace PageFlipper.Example
{
    /// <summary>
    /// Shows a PageFlipper with its default template (Themes/generic.xaml in BrataLio.BaseUI) and five
    /// pages, moves through them by SelectedIndex (forward, back, a jump, and the wrap-around with
    /// EnableRepeating on) and by a finger dragged left (a swipe), and prints the slots left of, on
    /// and right of the screen after each move, and each SelectionChanged (raised after a one-page
    /// slide; a jump or the wrap rebuilds the slots).
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            // Made and shown on the UI thread, in a popup as a page would show it.
            BrataLio.BaseUI.PageFlipper flipper = null;
            OnUI(() =>
            {
                flipper = new BrataLio.BaseUI.PageFlipper { EnableRepeating = true, SelectedIndex = 0 };
                flipper.Collection = new[] { "Page 1", "Page 2", "Page 3", "Page 4", "Page 5" };
                flipper.SelectionChanged += (s, e) => Console.WriteLine("  SelectionChanged: SelectedIndex " + flipper.SelectedIndex);
                new Popup { Child = flipper, IsOpen = true };
            });

            bool ok = Show(flipper, "shown", 0);
            foreach (var move in new[] { Tuple.Create("forward", 1), Tuple.Create("forward", 2), Tuple.Create("back", 1), Tuple.Create("jump", 4), Tuple.Create("wrap", 0) })
            {
                OnUI(() => flipper.SelectedIndex = move.Item2);
                ok &= Show(flipper, move.Item1, move.Item2);
            }

            // Once the wrap's 300 ms reset has ended (a drag during a slide is ignored), the host
            // drags a finger left past the swipe threshold (100 px), as a user swipes.
            Thread.Sleep(500);
            OnUI(() => Microsoft.Phone.Controls.GestureService.GetGestureListener(flipper).Drag(-150, 0));
            ok &= Show(flipper, "swipe", 1);

            return ok ? 0 : 1;
        }

        /// <summary>
        /// Waits until the slide is over: one slot left of the screen, one on it, one right of it,
        /// holding the pages before, at and after <paramref name="index"/> (repeating, page 1 follows
        /// the last); then prints the three slots.
        /// </summary>
        private static bool Show(BrataLio.BaseUI.PageFlipper flipper, string move, int index)
        {
            int count = flipper.Collection.Count;
            string[] expected = new[] { index - 1, index, index + 1 }.Select(i => (string)flipper.Collection[(i + count) % count]).ToArray();
            string[] slots = null;
            for (int i = 0; i < 100 && (slots == null || !slots.SequenceEqual(expected)); i++)
            {
                Thread.Sleep(i == 0 ? 0 : 50);
                OnUI(() =>
                {
                    // The template's root holds the parts: PART_Content1..3, moved by their TranslateTransform.
                    var template = (FrameworkElement)VisualTreeHelper.GetChild(flipper, 0);
                    var byX = Enumerable.Range(1, 3).Select(n => (ContentControl)template.FindName("PART_Content" + n))
                        .ToLookup(slot => Math.Sign(((TranslateTransform)((TransformGroup)slot.RenderTransform).Children[0]).X));
                    slots = byX.Count == 3 ? new[] { -1, 0, 1 }.Select(x => (string)byX[x].Single().Content ?? "-").ToArray() : null;
                });
            }

            Console.WriteLine(string.Format("{0,-8} SelectedIndex {1}: {2}", move, index, slots == null ? "still sliding" : slots[0] + " [" + slots[1] + "] " + slots[2]));
            return slots != null && slots.SequenceEqual(expected);
        }

        private static void OnUI(Action action)
        {
            using (var done = new ManualResetEventSlim())
            {
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    action();
                    done.Set();
                });
                done.Wait();
            }
        }
    }
}

using System.Collections.Generic;
using System.Windows;

namespace BrataLio.BaseUI
{
    /// <summary>
    /// Finds elements above and below an element in the tree of the page.
    /// </summary>
    public static class VisualTreeExtensions
    {
        /// <summary>
        /// The first element of type T below the element (breadth first), or null.
        /// </summary>
        public static T FindChild<T>(this DependencyObject element) where T : DependencyObject
        {
            Queue<DependencyObject> pending = new Queue<DependencyObject>();
            pending.Enqueue(element);
            while (pending.Count > 0)
            {
                DependencyObject current = pending.Dequeue();
                int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(current, i);
                    T found = child as T;
                    if (found != null)
                    {
                        return found;
                    }

                    pending.Enqueue(child);
                }
            }

            return null;
        }

        /// <summary>
        /// The nearest element of type T above the element, or null.
        /// </summary>
        public static T GetParent<T>(this DependencyObject element) where T : DependencyObject
        {
            FrameworkElement current = element as FrameworkElement;
            DependencyObject parent = current != null ? current.Parent : null;
            while (parent != null)
            {
                T found = parent as T;
                if (found != null)
                {
                    return found;
                }

                FrameworkElement parentElement = parent as FrameworkElement;
                parent = parentElement != null ? parentElement.Parent : null;
            }

            return null;
        }
    }
}

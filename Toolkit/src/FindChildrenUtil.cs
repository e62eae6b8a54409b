namespace Toolkit
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Provides helper methods for searching visual elements.
    /// </summary>
    public static class FindChildrenUtil
    {
        /// <summary>
        /// Finds the first child of the given type within the given visual root.
        /// </summary>
        /// <typeparam name="T">
        /// Type that the children must match.
        /// </typeparam>
        /// <param name="root">
        /// Root of tree within which search is conducted.
        /// </param>
        /// <returns>
        /// The first child that matches the specified type.
        /// </returns>
        public static T FindFirstChildOfType<T>(DependencyObject root) where T : class
        {
            // Breadth-first: a shallower match is always returned before any deeper one.
            Queue<DependencyObject> queue = new Queue<DependencyObject>();
            queue.Enqueue(root);

            while (queue.Count > 0)
            {
                DependencyObject current = queue.Dequeue();

                // A null root is dequeued and skipped, so the result is default(T) rather than an
                // exception.
                if (current != null)
                {
                    // Children are walked from last index to first, so among siblings the highest
                    // index wins.
                    for (int i = VisualTreeHelper.GetChildrenCount(current) - 1; i >= 0; --i)
                    {
                        DependencyObject child = VisualTreeHelper.GetChild(current, i);
                        T match = child as T;

                        if (match != null)
                        {
                            return match;
                        }

                        // Only non-matching children reach this point, so nothing inside a match
                        // is searched.
                        queue.Enqueue(child);
                    }
                }
            }

            // There were no matching children
            return default(T);
        }

        /// <summary>
        /// Finds all children of the given type within the given visual root.
        /// </summary>
        /// <typeparam name="T">
        /// Type that the children must match.
        /// </typeparam>
        /// <param name="root">
        /// Root of tree within which search is conducted.
        /// </param>
        /// <returns>
        /// All the children of the visual root that matches the specified type.
        /// </returns>
        public static IEnumerable<T> FindChildrenOfType<T>(DependencyObject root) where T : class
        {
            // Iterator: nothing runs until enumeration, and each enumeration walks the tree again
            // as it is at that moment.
            Queue<DependencyObject> queue = new Queue<DependencyObject>();
            queue.Enqueue(root);

            while (queue.Count > 0)
            {
                DependencyObject current = queue.Dequeue();

                // A null root yields an empty sequence.
                if (current != null)
                {
                    for (int i = VisualTreeHelper.GetChildrenCount(current) - 1; i >= 0; --i)
                    {
                        DependencyObject child = VisualTreeHelper.GetChild(current, i);
                        T match = child as T;

                        if (match != null)
                        {
                            yield return match;
                        }

                        // Matching children are queued as well, so matches nested inside other
                        // matches are also returned.
                        queue.Enqueue(child);
                    }
                }
            }
        }
    }
}

namespace Toolkit.Common
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A last-in first-out stack that serializers write and read as a sequence of its items,
    /// bottom first, so that reading it back gives the same stack.
    /// </summary>
    /// <typeparam name="T">The item type.</typeparam>
    public class XmlSerializableStack<T> : IEnumerable<T>
    {
        /// <summary>
        /// The items, bottom first.
        /// </summary>
        private readonly List<T> items = new List<T>();

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Puts an item on top.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Push(T item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// Takes the top item off.
        /// </summary>
        /// <returns>The top item.</returns>
        /// <exception cref="InvalidOperationException">The stack is empty.</exception>
        public T Pop()
        {
            T item = this.Peek();
            this.items.RemoveAt(this.items.Count - 1);
            return item;
        }

        /// <summary>
        /// Gets the top item without taking it off.
        /// </summary>
        /// <returns>The top item.</returns>
        /// <exception cref="InvalidOperationException">The stack is empty.</exception>
        public T Peek()
        {
            if (this.items.Count == 0)
            {
                throw new InvalidOperationException("The stack is empty.");
            }

            return this.items[this.items.Count - 1];
        }

        /// <summary>
        /// Adds an item on top; serializers call this while reading, bottom first.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(T item)
        {
            this.Push(item);
        }

        /// <summary>
        /// Enumerates the items, bottom first.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// Enumerates the items, bottom first.
        /// </summary>
        /// <returns>The enumerator.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}

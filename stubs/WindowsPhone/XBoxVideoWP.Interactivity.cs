// Stands in for System.Windows.Interactivity (the Blend behaviours the phone apps ship with):
// a behaviour attached to an element through Interaction.GetBehaviors gets OnAttached with the
// element as AssociatedObject, and OnDetaching when it is removed.
namespace System.Windows.Interactivity
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Windows;

    public abstract class Behavior : DependencyObject
    {
        public DependencyObject AssociatedObject { get; private set; }

        /// <summary>
        /// Attaching checks nothing here. The platform throws when the behaviour is already
        /// attached elsewhere or, for Behavior&lt;T&gt;, when the element is not a T. Here a wrong
        /// type fails only when AssociatedObject is read.
        /// </summary>
        internal void Attach(DependencyObject associatedObject)
        {
            this.AssociatedObject = associatedObject;
            this.OnAttached();
        }

        internal void Detach()
        {
            this.OnDetaching();
            this.AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected new T AssociatedObject
        {
            get { return (T)base.AssociatedObject; }
        }
    }

    /// <summary>The behaviours of one element: adding attaches, removing detaches.</summary>
    public sealed class BehaviorCollection : Collection<Behavior>
    {
        private readonly DependencyObject owner;

        internal BehaviorCollection(DependencyObject owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, Behavior item)
        {
            base.InsertItem(index, item);
            item.Attach(this.owner);
        }

        protected override void RemoveItem(int index)
        {
            Behavior item = this[index];
            base.RemoveItem(index);
            item.Detach();
        }

        protected override void ClearItems()
        {
            foreach (Behavior item in this)
            {
                item.Detach();
            }

            base.ClearItems();
        }
    }

    public static class Interaction
    {
        private static readonly ConditionalWeakTable<DependencyObject, BehaviorCollection> behaviors = new ConditionalWeakTable<DependencyObject, BehaviorCollection>();

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return behaviors.GetValue(obj, o => new BehaviorCollection(o));
        }
    }
}

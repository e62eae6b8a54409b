// Stands in for the Windows Phone platform's System.Windows.VisualStateManager: states declared in
// XAML (VisualStateManager.VisualStateGroups) are looked up by name; going to one begins its
// storyboard and makes it the group's current state.
namespace System.Windows
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;

    [ContentProperty("Storyboard")]
    public sealed class VisualState : DependencyObject
    {
        public string Name { get; set; }

        public Storyboard Storyboard { get; set; }
    }

    [ContentProperty("States")]
    public class VisualStateGroup : DependencyObject
    {
        public VisualStateGroup()
        {
            this.States = new List<VisualState>();
        }

        public event EventHandler<VisualStateChangedEventArgs> CurrentStateChanged;

        public string Name { get; set; }

        public IList States { get; private set; }

        public VisualState CurrentState { get; private set; }

        internal void GoTo(VisualState state, Control control)
        {
            VisualState old = this.CurrentState;
            if (old != null && old.Storyboard != null && !object.ReferenceEquals(old, state))
            {
                old.Storyboard.Stop();
            }

            this.CurrentState = state;
            if (state.Storyboard != null)
            {
                state.Storyboard.Begin();
            }

            if (this.CurrentStateChanged != null)
            {
                this.CurrentStateChanged(this, new VisualStateChangedEventArgs { OldState = old, NewState = state, Control = control });
            }
        }
    }

    public sealed class VisualStateChangedEventArgs : EventArgs
    {
        public VisualState OldState { get; internal set; }

        public VisualState NewState { get; internal set; }

        public Control Control { get; internal set; }
    }

    public class VisualStateManager : DependencyObject
    {
        public static readonly DependencyProperty VisualStateGroupsProperty =
            DependencyProperty.RegisterAttached("VisualStateGroups", typeof(IList), typeof(VisualStateManager), null);

        public static IList GetVisualStateGroups(FrameworkElement obj)
        {
            IList groups = (IList)obj.GetValue(VisualStateGroupsProperty);
            if (groups == null)
            {
                groups = new Collection<VisualStateGroup>();
                obj.SetValue(VisualStateGroupsProperty, groups);
            }

            return groups;
        }

        /// <summary>Finds the state in the groups of the control's root element (template root or content) and goes to it; false when there is no such state.</summary>
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            foreach (object child in control.LogicalChildren)
            {
                FrameworkElement root = child as FrameworkElement;
                IList groups = root != null ? (IList)root.GetValue(VisualStateGroupsProperty) : null;
                if (groups == null)
                {
                    continue;
                }

                foreach (VisualStateGroup group in groups)
                {
                    foreach (VisualState state in group.States)
                    {
                        if (state.Name == stateName)
                        {
                            group.GoTo(state, control);
                            return true;
                        }
                    }
                }
            }

            return false;
        }
    }
}

// Stands in for the Windows Phone platform's System.Windows.Media.Animation namespace: a storyboard
// waits its animations' time, then sets each target property to the animation's end value and raises
// Completed on the UI thread. No frames are drawn in between. The storyboard begun last owns the
// properties it animates: an older one that ends later leaves them alone.
namespace System.Windows.Media.Animation
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;

    public enum EasingMode
    {
        EaseOut = 0,
        EaseIn = 1,
        EaseInOut = 2,
    }

    public enum FillBehavior
    {
        HoldEnd = 0,
        Stop = 1,
    }

    public interface IEasingFunction
    {
        double Ease(double normalizedTime);
    }

    public abstract class EasingFunctionBase : DependencyObject, IEasingFunction
    {
        public EasingMode EasingMode { get; set; }

        public double Ease(double normalizedTime)
        {
            switch (this.EasingMode)
            {
                case EasingMode.EaseIn:
                    return this.EaseInCore(normalizedTime);
                case EasingMode.EaseOut:
                    return 1.0 - this.EaseInCore(1.0 - normalizedTime);
                default:
                    return normalizedTime < 0.5 ? this.EaseInCore(normalizedTime * 2.0) / 2.0 : (1.0 - this.EaseInCore((1.0 - normalizedTime) * 2.0)) / 2.0 + 0.5;
            }
        }

        protected abstract double EaseInCore(double normalizedTime);
    }

    public class ExponentialEase : EasingFunctionBase
    {
        public ExponentialEase()
        {
            this.Exponent = 2.0;
        }

        public double Exponent { get; set; }

        protected override double EaseInCore(double normalizedTime)
        {
            return this.Exponent == 0 ? normalizedTime : (Math.Exp(this.Exponent * normalizedTime) - 1.0) / (Math.Exp(this.Exponent) - 1.0);
        }
    }

    public struct Duration
    {
        private readonly TimeSpan? timeSpan;

        public Duration(TimeSpan timeSpan)
        {
            this.timeSpan = timeSpan;
        }

        public static Duration Automatic
        {
            get { return default(Duration); }
        }

        public bool HasTimeSpan
        {
            get { return this.timeSpan.HasValue; }
        }

        public TimeSpan TimeSpan
        {
            get
            {
                if (!this.timeSpan.HasValue)
                {
                    throw new InvalidOperationException("The duration has no time span.");
                }

                return this.timeSpan.Value;
            }
        }

        public static implicit operator Duration(TimeSpan timeSpan)
        {
            return new Duration(timeSpan);
        }

        public Duration Add(Duration duration)
        {
            if (!this.HasTimeSpan || !duration.HasTimeSpan)
            {
                return Automatic;
            }

            return new Duration(this.TimeSpan + duration.TimeSpan);
        }
    }

    public abstract class Timeline : DependencyObject
    {
        public event EventHandler Completed;

        public Duration Duration { get; set; }

        public TimeSpan? BeginTime { get; set; }

        /// <summary>
        /// FillBehavior is stored but never read: a Stop timeline still leaves its end value in
        /// place, unlike the platform, where the property goes back to its non-animated value when
        /// the timeline ends.
        /// </summary>
        public FillBehavior FillBehavior { get; set; }

        /// <summary>Gets how long this timeline runs from the storyboard's start.</summary>
        internal virtual TimeSpan Length
        {
            // A Duration without a time span counts as zero here, so an animation left at
            // Automatic finishes at once after its BeginTime; the platform runs such an animation
            // for one second.
            get { return (this.BeginTime ?? TimeSpan.Zero) + (this.Duration.HasTimeSpan ? this.Duration.TimeSpan : TimeSpan.Zero); }
        }

        /// <summary>Sets the end value on the target (animations) or on the children (storyboards).</summary>
        internal abstract void Finish(Func<string, object> findTarget);

        internal void RaiseCompleted()
        {
            if (this.Completed != null)
            {
                this.Completed(this, EventArgs.Empty);
            }
        }

        /// <summary>Sets the property that Storyboard.TargetProperty names on the resolved target, unless a later begun animation owns it.</summary>
        internal void SetTargetValue(Func<string, object> findTarget, object value)
        {
            object target = Storyboard.ResolveTarget(this, findTarget);
            PropertyPath path = Storyboard.GetTargetProperty(this);
            if (target != null && path != null && this.Claim(findTarget, false) == this)
            {
                path.SetValue(target, value);
            }
        }

        /// <summary>
        /// Makes this animation the owner of its target property (<paramref name="take"/>) or
        /// returns the property's owner (this one when the property has none).
        /// </summary>
        internal virtual Timeline Claim(Func<string, object> findTarget, bool take)
        {
            object target = Storyboard.ResolveTarget(this, findTarget);
            PropertyPath path = Storyboard.GetTargetProperty(this);
            string name = null;
            object owner = target != null && path != null ? path.Resolve(target, out name) : null;
            if (owner == null || name == null)
            {
                return this;
            }

            Dictionary<string, Timeline> owners = Storyboard.Owners.GetOrCreateValue(owner);
            lock (owners)
            {
                Timeline current;
                if (take || !owners.TryGetValue(name, out current))
                {
                    owners[name] = current = this;
                }

                return current;
            }
        }
    }

    public class TimelineCollection : Collection<Timeline>
    {
    }

    public class DoubleAnimation : Timeline
    {
        public double? From { get; set; }

        public double? To { get; set; }

        public double? By { get; set; }

        public IEasingFunction EasingFunction { get; set; }

        /// <summary>
        /// Only To, or From together with By, set a value here; By alone or From alone leaves the
        /// property untouched, while the platform animates those from the property's current value
        /// (to current plus By, or from From back to the current value).
        /// </summary>
        internal override void Finish(Func<string, object> findTarget)
        {
            if (this.To.HasValue)
            {
                this.SetTargetValue(findTarget, this.To.Value);
            }
            else if (this.From.HasValue && this.By.HasValue)
            {
                this.SetTargetValue(findTarget, this.From.Value + this.By.Value);
            }
        }
    }

    /// <summary>A group of animations begun together.</summary>
    public sealed class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty =
            DependencyProperty.RegisterAttached("TargetName", typeof(string), typeof(Storyboard), null);

        public static readonly DependencyProperty TargetPropertyProperty =
            DependencyProperty.RegisterAttached("TargetProperty", typeof(PropertyPath), typeof(Storyboard), null);

        private static readonly DependencyProperty TargetProperty =
            DependencyProperty.RegisterAttached("Target", typeof(DependencyObject), typeof(Storyboard), null);

        /// <summary>For each animated object, the animation begun last on each of its properties.</summary>
        internal static readonly ConditionalWeakTable<object, Dictionary<string, Timeline>> Owners = new ConditionalWeakTable<object, Dictionary<string, Timeline>>();

        private CancellationTokenSource running;

        public Storyboard()
        {
            this.Children = new TimelineCollection();
        }

        public TimelineCollection Children { get; private set; }

        /// <summary>Gets or sets how names in TargetName are found (set by the XAML reader).</summary>
        internal Func<string, object> FindTarget { get; set; }

        internal override TimeSpan Length
        {
            get
            {
                TimeSpan longest = this.Children.Count == 0 ? TimeSpan.Zero : this.Children.Max(c => c.Length);
                if (this.Duration.HasTimeSpan)
                {
                    longest = this.Duration.TimeSpan;
                }

                return (this.BeginTime ?? TimeSpan.Zero) + longest;
            }
        }

        public static void SetTarget(Timeline timeline, DependencyObject target)
        {
            timeline.SetValue(TargetProperty, target);
        }

        public static string GetTargetName(Timeline element)
        {
            return (string)element.GetValue(TargetNameProperty);
        }

        public static void SetTargetProperty(Timeline element, PropertyPath path)
        {
            element.SetValue(TargetPropertyProperty, path);
        }

        public static PropertyPath GetTargetProperty(Timeline element)
        {
            return (PropertyPath)element.GetValue(TargetPropertyProperty);
        }

        /// <summary>Starts the storyboard: after its length it sets the end values and raises Completed (on the UI thread).</summary>
        public void Begin()
        {
            this.Stop();
            CancellationTokenSource cancellation = new CancellationTokenSource();
            this.running = cancellation;
            this.Claim(this.FindTarget, true);
            TimeSpan length = this.Length;
            System.Windows.Threading.Dispatcher dispatcher = Deployment.Current.Dispatcher;
            Task.Delay(length).ContinueWith(
                _ => dispatcher.BeginInvoke(() =>
                {
                    if (cancellation.IsCancellationRequested || !object.ReferenceEquals(this.running, cancellation))
                    {
                        return;
                    }

                    this.Finish(this.FindTarget);
                    this.RaiseCompleted();
                }),
                TaskScheduler.Default);
        }

        /// <summary>
        /// This only cancels the pending finish: end values already set stay where they are,
        /// whereas the platform's Stop also takes the animated values off the properties.
        /// </summary>
        public void Stop()
        {
            if (this.running != null)
            {
                this.running.Cancel();
                this.running = null;
            }
        }

        /// <summary>
        /// Empty here: a paused storyboard keeps counting and still finishes on time, while the
        /// platform's Pause halts the storyboard until Resume is called.
        /// </summary>
        public void Pause()
        {
        }

        public void Resume()
        {
        }

        internal static object ResolveTarget(Timeline timeline, Func<string, object> findTarget)
        {
            object target = timeline.GetValue(TargetProperty);
            if (target != null)
            {
                return target;
            }

            string name = GetTargetName(timeline);
            return name != null && findTarget != null ? findTarget(name) : null;
        }

        internal override Timeline Claim(Func<string, object> findTarget, bool take)
        {
            foreach (Timeline child in this.Children.ToList())
            {
                child.Claim(this.FindTarget ?? findTarget, take);
            }

            return this;
        }

        internal override void Finish(Func<string, object> findTarget)
        {
            foreach (Timeline child in this.Children.ToList())
            {
                child.Finish(this.FindTarget ?? findTarget);
                child.RaiseCompleted();
            }
        }
    }
}

namespace System.Windows
{
    using System;
    using System.Reflection;

    /// <summary>A property path: a dependency property, or "(Type.Property).(Type.Property)" / "A.B" steps.</summary>
    public sealed class PropertyPath
    {
        private readonly DependencyProperty property;

        public PropertyPath(object parameter)
        {
            this.property = parameter as DependencyProperty;
            this.Path = this.property != null ? this.property.Name : Convert.ToString(parameter);
        }

        public PropertyPath(string path, params object[] pathParameters)
        {
            this.Path = path;
        }

        public string Path { get; private set; }

        /// <summary>Sets the value the path names on <paramref name="target"/>.</summary>
        internal void SetValue(object target, object value)
        {
            DependencyObject dependencyObject = target as DependencyObject;
            if (this.property != null)
            {
                if (dependencyObject != null)
                {
                    dependencyObject.SetValue(this.property, value);
                }

                return;
            }

            string name;
            object current = this.Resolve(target, out name);
            if (current != null && name != null)
            {
                DependencyObject owner = current as DependencyObject;
                DependencyProperty dp = owner != null ? DependencyProperty.Find(owner.GetType(), name) : null;
                if (dp != null)
                {
                    owner.SetValue(dp, value);
                    return;
                }

                PropertyInfo info = current.GetType().GetProperty(name);
                if (info != null && info.CanWrite)
                {
                    info.SetValue(current, value, null);
                }
            }
        }

        /// <summary>The object that holds the property the path names on <paramref name="target"/>, and that property's name.</summary>
        internal object Resolve(object target, out string name)
        {
            if (this.property != null)
            {
                name = this.property.Name;
                return target;
            }

            string[] steps = SplitSteps(this.Path);
            object current = target;
            for (int i = 0; current != null && i < steps.Length - 1; i++)
            {
                // Each step is looked up as a public property by name, so an indexer step such as
                // [0] finds none and the property is left unset, where the platform's path syntax
                // reaches the indexed item.
                PropertyInfo step = current.GetType().GetProperty(steps[i]);
                current = step != null ? step.GetValue(current, null) : null;
            }

            name = steps.Length > 0 ? steps[steps.Length - 1] : null;
            return current;
        }

        /// <summary>"(UIElement.RenderTransform).(CompositeTransform.TranslateY)" gives RenderTransform, TranslateY.</summary>
        private static string[] SplitSteps(string path)
        {
            System.Collections.Generic.List<string> steps = new System.Collections.Generic.List<string>();
            int i = 0;
            while (i < path.Length)
            {
                if (path[i] == '.')
                {
                    i++;
                    continue;
                }

                string step;
                if (path[i] == '(')
                {
                    int close = path.IndexOf(')', i);
                    step = path.Substring(i + 1, close - i - 1);
                    i = close + 1;
                    int dot = step.LastIndexOf('.');
                    step = dot >= 0 ? step.Substring(dot + 1) : step;
                }
                else
                {
                    int dot = path.IndexOf('.', i);
                    int end = dot < 0 ? path.Length : dot;
                    step = path.Substring(i, end - i);
                    i = end;
                }

                steps.Add(step);
            }

            return steps.ToArray();
        }
    }
}

// Stands in for the Windows Phone platform's System.Windows.Threading namespace: one dedicated UI
// thread that runs a queue of work items, and a timer that ticks on it.
namespace System.Windows.Threading
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Windows;

    public enum DispatcherOperationStatus
    {
        Pending = 0,
        Aborted = 1,
        Completed = 2,
        Executing = 3,
    }

    /// <summary>A queued work item.</summary>
    public class DispatcherOperation
    {
        private readonly Delegate method;

        private readonly object[] args;

        internal DispatcherOperation(Delegate method, object[] args)
        {
            this.method = method;
            this.args = args;
        }

        public DispatcherOperationStatus Status { get; private set; }

        internal void Run()
        {
            this.Status = DispatcherOperationStatus.Executing;
            try
            {
                Action action = this.method as Action;
                if (action != null)
                {
                    action();
                }
                else
                {
                    this.method.DynamicInvoke(this.args);
                }
            }
            finally
            {
                this.Status = DispatcherOperationStatus.Completed;
            }
        }
    }

    /// <summary>
    /// The UI thread: a dedicated thread that runs the queued items one by one, in order. Its
    /// SynchronizationContext posts back to the queue, so awaits on it resume on it.
    /// </summary>
    public class Dispatcher
    {
        private readonly BlockingCollection<DispatcherOperation> queue = new BlockingCollection<DispatcherOperation>();

        private readonly Thread thread;

        internal Dispatcher()
        {
            this.thread = new Thread(this.Run);
            this.thread.Name = "UI thread";
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        /// <summary>Host side: raised when a queued item throws and no Application handler marked it handled.</summary>
        public static event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public bool CheckAccess()
        {
            return Thread.CurrentThread == this.thread;
        }

        public DispatcherOperation BeginInvoke(Action a)
        {
            return this.BeginInvoke((Delegate)a);
        }

        public DispatcherOperation BeginInvoke(Delegate d, params object[] args)
        {
            if (d == null)
            {
                throw new ArgumentNullException("d");
            }

            DispatcherOperation operation = new DispatcherOperation(d, args);
            this.queue.Add(operation);
            return operation;
        }

        /// <summary>Runs <paramref name="action"/> on the UI thread and waits for it (at once when already there).</summary>
        internal void Invoke(Action action)
        {
            if (this.CheckAccess())
            {
                action();
                return;
            }

            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                this.BeginInvoke(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    finally
                    {
                        done.Set();
                    }
                });
                done.Wait();
            }

            if (error != null)
            {
                throw new System.Reflection.TargetInvocationException(error);
            }
        }

        private void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(this));
            foreach (DispatcherOperation operation in this.queue.GetConsumingEnumerable())
            {
                try
                {
                    operation.Run();
                }
                catch (Exception e)
                {
                    Exception error = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    bool handled = Application.Current != null && Application.Current.RaiseUnhandledException(error);
                    // An exception that no handler marks handled is only reported, and the loop
                    // goes on to the next item; on the phone an unhandled exception on the UI
                    // thread ends the app.
                    if (!handled)
                    {
                        if (UnhandledException != null)
                        {
                            UnhandledException(this, new ApplicationUnhandledExceptionEventArgs(error, false));
                        }
                        else
                        {
                            Console.Error.WriteLine("Unhandled exception on the UI thread: " + error);
                        }
                    }
                }
            }
        }
    }

    public class DispatcherSynchronizationContext : SynchronizationContext
    {
        private readonly Dispatcher dispatcher;

        public DispatcherSynchronizationContext(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            this.dispatcher.BeginInvoke(d, state);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            this.dispatcher.Invoke(() => d(state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return new DispatcherSynchronizationContext(this.dispatcher);
        }
    }

    /// <summary>A timer whose Tick runs on the UI thread every Interval while started.</summary>
    public class DispatcherTimer
    {
        private readonly object gate = new object();

        private Timer timer;

        private int generation;

        public event EventHandler Tick;

        public TimeSpan Interval { get; set; }

        public bool IsEnabled
        {
            get
            {
                lock (this.gate)
                {
                    return this.timer != null;
                }
            }
        }

        public void Start()
        {
            lock (this.gate)
            {
                this.StopCore();
                int current = ++this.generation;
                long period = Math.Max(1L, (long)this.Interval.TotalMilliseconds);
                this.timer = new Timer(_ => this.Post(current), null, period, period);
            }
        }

        public void Stop()
        {
            lock (this.gate)
            {
                this.StopCore();
            }
        }

        private void StopCore()
        {
            this.generation++;
            if (this.timer != null)
            {
                this.timer.Dispose();
                this.timer = null;
            }
        }

        private void Post(int tickGeneration)
        {
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                lock (this.gate)
                {
                    if (tickGeneration != this.generation)
                    {
                        return;
                    }
                }

                if (this.Tick != null)
                {
                    this.Tick(this, EventArgs.Empty);
                }
            });
        }
    }
}

using System;
using System.Threading.Tasks;

namespace BrataLio.ViewModel
{
    public static class ProcessFlowManager
    {
        /// <summary>
        /// Runs <paramref name="action"/> on the UI thread after <paramref name="delay"/> seconds.
        /// </summary>
        public static void DelayAction(Action action, int delay)
        {
            Task.Delay(TimeSpan.FromSeconds(delay)).ContinueWith(t => MainVMBase.InstanceBase.Dispatcher.BeginInvoke(action));
        }
    }
}

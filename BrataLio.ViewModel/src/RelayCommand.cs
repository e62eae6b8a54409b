/*
 * Adapts plain delegates to ICommand so views can bind buttons to view-model methods, as
 * LauncherAction does with its Launch.
 */
using System;
using System.Windows.Input;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// A command that runs an action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action execute;

        public RelayCommand(Action execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, so bound controls stay enabled and CanExecuteChanged is never raised.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute();
        }
    }

    /// <summary>
    /// A command that runs an action on its parameter.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> execute;

        public RelayCommand(Action<T> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // The parameter is cast straight to T. A parameter of another type throws
            // InvalidCastException, and a null parameter with a value-type T throws
            // NullReferenceException.
            execute((T)parameter);
        }
    }
}

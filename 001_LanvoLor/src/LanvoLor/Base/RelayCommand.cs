/*
 * Adapts delegates to WPF's ICommand: Execute forwards the command parameter to the stored action,
 * while CanExecute asks the optional predicate, which never sees the parameter.
 */
using System;
using System.Windows.Input;
using System.Windows.Automation;
using System.Diagnostics;

namespace LanvoLor.Base
{

    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        /// <summary>
        /// Create a new command that can always execute.
        /// </summary>
        /// <param name="execute"></param>
        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Create a new command.
        /// </summary>
        /// <param name="execute"></param>
        /// <param name="canExecute"></param>
        public RelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            return _canExecute == null ? true : _canExecute();
        }

        /// <summary>
        /// Handlers join CommandManager.RequerySuggested only when a predicate exists, so WPF
        /// re-queries CanExecute whenever the command manager suggests it; without one the command
        /// stays enabled and no event is needed. Add and remove test the same readonly field, so a
        /// handler is always removed the same way it was added.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (_canExecute != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}

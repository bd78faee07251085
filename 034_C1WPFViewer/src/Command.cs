/*
 * Wraps an execute delegate and an optional predicate as a WPF ICommand, so an action can be bound
 * without writing a class per command. CanExecute and Execute both consult the predicate, and
 * listeners are told to requery only when OnCanExecuteChanged is called explicitly.
 */
using System;
using System.Windows.Input;

namespace C1.WPF.Viewer
{
    internal class Command : ICommand
    {
        #region ctor.
        public Command(Action<object> execute)
        {
            _execute = execute;
        }

        public Command(Action<object> execute, Predicate<object> canExecute)
        {
            _canExecute = canExecute;
            _execute = execute;
        }
        #endregion

        #region ICommand implementation.
        /// <summary>
        /// With no predicate, the command counts as executable exactly when an execute delegate was
        /// supplied, so a null action disables it.
        /// </summary>
        bool ICommand.CanExecute(object parameter)
        {
            if (_canExecute != null)
            {
                return _canExecute(parameter);
            }

            return _execute != null;
        }

        void ICommand.Execute(object parameter)
        {
            // The predicate is checked again because Execute can be called without a prior
            // CanExecute; a false result silently skips the action.
            if (_canExecute == null || _canExecute(parameter))
            {
                if (_execute != null)
                {
                    _execute(parameter);
                }
            }
        }

        event EventHandler ICommand.CanExecuteChanged
        {
            add
            {
                _canExecuteChangedDelegate += value;
            }

            remove
            {
                _canExecuteChangedDelegate -= value;
            }
        }
        #endregion

        #region public
        public void OnCanExecuteChanged()//For WPF
        {
            if (_canExecuteChangedDelegate != null)
            {
                _canExecuteChangedDelegate(this, EventArgs.Empty);
            }
        }
        #endregion

        #region private
        private Predicate<object> _canExecute;
        private EventHandler _canExecuteChangedDelegate;
        private Action<object> _execute;
        #endregion
    }
}

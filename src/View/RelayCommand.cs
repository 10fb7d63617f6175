/*
 * Implements ICommand by delegating Execute and CanExecute to the delegates given to the
 * constructor.
 */
using System;
using System.Windows.Input;

namespace BriteLix.View
{
    class RelayCommand : ICommand
    {
        private Action<object> execute_;
        private Predicate<object> canExecute_;

        public event EventHandler CanExecuteChanged;

        public RelayCommand(Action<object> execute,Predicate<object> canExecute = null)
        {
            execute_ = execute;
            canExecute_ = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate, the command can always execute.
            return canExecute_ == null || canExecute_(parameter);
        }

        public void Execute(object parameter)
        {
            execute_(parameter);
        }
    }
}

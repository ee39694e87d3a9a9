using System;
using System.Windows.Input;

namespace Admx1001GUI.ViewModel
{
    /// <summary>
    /// A command over an execute action and a can-execute predicate. Buttons ask again whenever
    /// CommandManager.InvalidateRequerySuggested is called.
    /// </summary>
    internal class RelayCommands : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public RelayCommands(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}

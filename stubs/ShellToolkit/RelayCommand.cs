// Stand-in for the shell toolkit's relay commands, which can't be had here: an ICommand that
// calls the view model's execute and can-execute methods. CanExecuteChanged follows WPF's
// CommandManager, so a bound button checks its state again whenever WPF suggests it.
namespace JaldeMex.CustomerSoftware.Pace.ShellToolkit.ViewModel
{
    using System;
    using System.Windows.Input;

    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action execute, Func<bool> canExecute = null)
            : base(parameter => execute(), parameter => canExecute == null || canExecute())
        {
        }
    }

    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute((T)parameter);
        }

        public void Execute(object parameter)
        {
            _execute((T)parameter);
        }
    }
}

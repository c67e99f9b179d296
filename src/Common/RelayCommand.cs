/*
 * ICommand that runs either an async or a sync delegate, chosen by which constructor was used;
 * when no canExecute is given, CanExecute always returns true.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NET.Common
{
    public class RelayCommand : ICommand
    {
        private readonly Func<Task> _executeAsync;
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Func<Task> execute, Func<bool> canExecute = null)
        {
            _executeAsync = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? (() => true);
        }

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute ?? (() => true);
        }

        /// <summary>
        /// Forwards subscriptions to CommandManager.RequerySuggested, so WPF re-queries CanExecute
        /// on its own and the command never raises the event itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute();

        /// <summary>
        /// The command parameter is ignored; each constructor sets only one of the two delegates,
        /// so an Action-built command runs the else branch.
        /// </summary>
        public async void Execute(object parameter)
        {
            if (_executeAsync is not null)
            {
                await _executeAsync().ConfigureAwait(false);
            }
            else
            {
                _execute?.Invoke();
            }
        }
    }
}

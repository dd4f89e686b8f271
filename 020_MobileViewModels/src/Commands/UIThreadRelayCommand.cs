/*
 * Relay command built from an action and an optional predicate; a null predicate means the command
 * is always executable.
 */
using System;

namespace Mobile.ViewModels.Commands
{
    public class UIThreadRelayCommand : UIThreadCommandBase
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public UIThreadRelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public override void Execute()
        {
            // Execute checks CanExecute itself, so calling it while the command is not executable
            // does nothing.
            if (CanExecute())
            {
                _execute();
            }
        }

        public override bool CanExecute()
        {
            if (_canExecute == null)
            {
                return true;
            }

            return _canExecute();
        }
    }
}

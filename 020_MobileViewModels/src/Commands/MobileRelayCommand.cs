using System;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Wraps delegates. A null execute action throws; a null canExecute means the command can always
    /// execute.
    /// </summary>
    public class MobileRelayCommand : MobileCommandBase
    {
        private readonly Func<bool> _canExecute;
        private readonly Action _execute;

        public MobileRelayCommand(Action execute, Func<bool> canExecute = null, bool defaultCanExecuteValueBeforeCalculationInMainThread = false)
            : base(defaultCanExecuteValueBeforeCalculationInMainThread)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        protected override bool CanExecuteForMainThread()
        {
            return _canExecute == null || _canExecute();
        }

        protected override void ExecuteForMainThread()
        {
            _execute();
        }
    }
}

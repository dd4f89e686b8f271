using System;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Base of the commands that take no parameter: ICommand's object-parameter members forward to
    /// the parameterless ones and the parameter is ignored.
    /// </summary>
    public abstract class MobileNonParameterizedCommandBase : IMobileCommand
    {
        public abstract event EventHandler CanExecuteChanged;

        public abstract void Execute();

        public abstract bool CanExecute();

        public abstract void RaiseCanExecuteChanged();

        public void Execute(object parameter)
        {
            Execute();
        }

        public bool CanExecute(object parameter)
        {
            return CanExecute();
        }

        public virtual void Dispose()
        {
        }
    }
}

/*
 * Wraps an action, an optional can-execute check and a default flag into a new MobileRelayCommand.
 * A null check and the default true are passed through unchanged.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Commands
{
    [Export(InstanceKind.Single, typeof(IMobileRelayCommandFactory))]
    public class MobileRelayCommandFactory : IMobileRelayCommandFactory
    {
        public IMobileCommand Create(Action execute, Func<bool> canExecute = null, bool defaultCanExecuteValueBeforeCalculationInMainThread = true)
        {
            return new MobileRelayCommand(execute, canExecute, defaultCanExecuteValueBeforeCalculationInMainThread);
        }
    }
}

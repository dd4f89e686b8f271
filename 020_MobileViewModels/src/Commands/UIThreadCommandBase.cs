/*
 * Base for commands invoked directly on the calling thread. CanExecuteChanged subscribers are kept
 * in a list as wrappers from WeakDelegateFactory. RaiseCanExecuteChanged calls each one with this
 * command as sender; subclasses supply Execute and CanExecute.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.Weak;

namespace Mobile.ViewModels.Commands
{
    public abstract class UIThreadCommandBase : MobileNonParameterizedCommandBase
    {
        private readonly List<WeakDelegate> _canExecuteHandlers =new List<WeakDelegate>();

        public override sealed event EventHandler CanExecuteChanged
        {
            add => _canExecuteHandlers.Add(WeakDelegateFactory.Create(value));
            remove => _canExecuteHandlers.Remove(WeakDelegateFactory.Create(value));
        }

        public override void RaiseCanExecuteChanged()
        {
            foreach (var handler in _canExecuteHandlers)
            {
                handler.DynamicInvoke(this, EventArgs.Empty);
            }
        }
    }
}

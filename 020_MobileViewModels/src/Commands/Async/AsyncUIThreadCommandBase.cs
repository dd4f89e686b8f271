/*
 * Command base that runs DoExecute directly, without a dispatcher, and keeps its own
 * CanExecuteChanged subscriber list. After Dispose, ExecuteAsync and Execute return without
 * running anything; CanExecute is true unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Framework.Extension.Weak;

namespace Mobile.ViewModels.Commands.Async
{
    public abstract class AsyncUIThreadCommandBase : MobileNonParameterizedCommandBase, IAsyncMobileCommand
    {
        /// <summary>
        /// Handlers are stored as wrappers from WeakDelegateFactory. RaiseCanExecuteChanged invokes
        /// them in subscription order, with this command as sender.
        /// </summary>
        private readonly List<WeakDelegate> _canExecuteHandlers = new List<WeakDelegate>();

        protected bool IsDisposed { get; private set; }

        protected abstract Task DoExecute();

        public async Task ExecuteAsync()
        {
            if (IsDisposed)
            {
                return;
            }

            await DoExecute().HandleCancellation();
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override sealed event EventHandler CanExecuteChanged
        {
            add => _canExecuteHandlers.Add(WeakDelegateFactory.Create(value));
            remove => _canExecuteHandlers.Remove(WeakDelegateFactory.Create(value));
        }

        /// <summary>
        /// Because this is async void, control returns to the caller at the first incomplete await,
        /// and the caller cannot observe completion.
        /// </summary>
        public sealed override async void Execute()
        {
            await ExecuteAsync();
        }

        public override void RaiseCanExecuteChanged()
        {
            foreach (var canExecuteHandler in _canExecuteHandlers)
            {
                canExecuteHandler.DynamicInvoke(this, EventArgs.Empty);
            }
        }

        public override void Dispose()
        {
            IsDisposed = true;
            base.Dispose();
        }
    }
}

/*
 * Pairs an action with a cancellation token and runs the action only if cancellation has not been
 * requested when ExecuteIfNotCanceled is called. The token is checked once, before the call, and
 * is not watched while the action runs.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Callbacks
{
    public class CancelableAction
    {
        private readonly Action _action;
        private readonly CancellationToken _cancellationToken;

        public CancelableAction(Action action, CancellationToken cancellationToken)
        {
            _action = action;
            _cancellationToken = cancellationToken;
        }

        public void ExecuteIfNotCanceled()
        {
            if (_cancellationToken.IsCancellationRequested)
                return;

            _action();
        }
    }
}

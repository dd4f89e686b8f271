/*
 * Creates a new CancelableActionWithTask for each request, passing the action and the token
 * through unchanged.
 */
using System;
using System.Threading;

namespace Core.Framework.Extension.Callbacks
{
    public class CancelableActionFactory : ICancelableActionFactory
    {
        public ICancelableActionWithTask Create(Action action, CancellationToken cancellationToken)
        {
            return new CancelableActionWithTask(action, cancellationToken);
        }
    }
}

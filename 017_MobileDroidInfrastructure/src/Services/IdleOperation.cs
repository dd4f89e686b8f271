/*
 * Immutable record of a queued idle-time action, the label used in its performance log, and the
 * token checked just before the action would run.
 */
using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    internal class IdleOperation
    {
        public Action Action { get; }
        public string Label { get; }
        public IPublicCancellationToken CancellationToken { get; }

        public IdleOperation(Action action, string label, IPublicCancellationToken cancellationToken)
        {
            Action = action;
            Label = label;
            CancellationToken = cancellationToken;
        }
    }
}

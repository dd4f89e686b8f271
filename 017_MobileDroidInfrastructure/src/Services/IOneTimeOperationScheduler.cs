using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Runs each operation key at most once, later on the UI thread.
    /// </summary>
    public interface IOneTimeOperationScheduler
    {
        void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken);
    }
}

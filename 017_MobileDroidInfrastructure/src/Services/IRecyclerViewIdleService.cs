using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Defers UI work while a list scrolls and runs it once scrolling has stopped.
    /// </summary>
    public interface IRecyclerViewIdleService : IDisposable
    {
        void ExecuteWhenIdle(Action action, string operationLabel, IPublicCancellationToken cancellationToken);
    }
}

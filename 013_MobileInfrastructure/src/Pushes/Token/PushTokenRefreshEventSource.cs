using System;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Pushes.Token
{
    /// <summary>
    /// Source of the Refreshed event that PushTokenReceiver uses to re-read the token.
    /// </summary>
    public class PushTokenRefreshEventSource : IPushTokenRefreshEventSource
    {
        public event Action Refreshed;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        public PushTokenRefreshEventSource(IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// Called when the push service reports a new token; Refreshed is raised on the main thread.
        /// </summary>
        public void OnTokenRefresh()
        {
            _mainThreadDispatcher.ExecuteAsync(() => Refreshed.Raise(), DispatcherPriority.Middle, PublicCancellationToken.None);
        }
    }
}

using System;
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
    }
}

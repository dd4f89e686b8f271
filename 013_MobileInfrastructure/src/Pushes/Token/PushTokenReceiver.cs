/*
 * Keeps the persisted push token in step with the push token library. The constructor subscribes
 * to the refresh event source and the library's Ready event, and it also makes one attempt right
 * away. Each attempt runs on the main thread and gives up while the library is not ready.
 * Otherwise it awaits a token from the token source and assigns it to the persistence service,
 * whose setter ignores an unchanged value. Dispose removes both subscriptions.
 */
using System;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Pushes.Token.Holder;
using ILogger = Core.Framework.Extension.Application.Instrumentation.Log.ILogger;
using LoggerFactory = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Infrastructure.Pushes.Token
{
    [Export(InstanceKind.Single, typeof(IPushTokenReceiver))]
    public class PushTokenReceiver : IPushTokenReceiver, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PushTokenReceiver));
        private readonly IPushTokenLibrary _pushTokenLibrary;
        private readonly IPushTokenRefreshEventSource _pushTokenRefreshEventSource;
        private readonly IPushTokenSource _pushTokenSource;
        private readonly IPushTokenPersistenceService _pushTokenPersistenceService;

        public PushTokenReceiver(IPushTokenLibrary pushTokenLibrary,
                                 IPushTokenRefreshEventSource pushTokenRefreshEventSource,
                                 IPushTokenSource pushTokenSource,
                                 IPushTokenPersistenceService pushTokenPersistenceService)
        {
            _pushTokenLibrary = pushTokenLibrary;
            _pushTokenRefreshEventSource = pushTokenRefreshEventSource;
            _pushTokenSource = pushTokenSource;
            _pushTokenPersistenceService = pushTokenPersistenceService;

            _pushTokenRefreshEventSource.Refreshed += TryToUpdateToken;
            _pushTokenLibrary.Ready += TryToUpdateToken;
            
            // Covers a library that is already ready at construction; the two events only trigger
            // later attempts.
            TryToUpdateToken();
        }

        /// <summary>
        /// Declared async void so it can serve directly as an Action event handler; no caller can
        /// await it or catch its exceptions.
        /// </summary>
        private async void TryToUpdateToken()
        {
            ThreadAssert.IsMain();

            if (_pushTokenLibrary.IsNotReady())
            {
                return;
            }

            var token = await _pushTokenSource.GetTokenAsync();
            _logger.Info($"Updating push token from {_pushTokenPersistenceService.Token.ToStringOrNullValue()} to {token.ToStringOrNullValue()}");
            _pushTokenPersistenceService.Token = token;
        }

        public void Dispose()
        {
            _pushTokenRefreshEventSource.Refreshed -= TryToUpdateToken;
            _pushTokenLibrary.Ready -= TryToUpdateToken;
        }
    }
}

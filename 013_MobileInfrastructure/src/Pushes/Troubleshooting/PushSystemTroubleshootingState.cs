/*
 * Reports the push system's state for troubleshooting. Each GetState call resolves the persistence
 * service, token library and token sender from the container. It copies the persisted token, the
 * library's readiness and the last sent token into a fresh PushSystemState snapshot.
 */
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Core.Container;
using Mobile.Infrastructure.Pushes.Token;
using Mobile.Infrastructure.Pushes.Token.Holder;
using Mobile.Infrastructure.Pushes.Token.Sender;

namespace Mobile.Infrastructure.Pushes.Troubleshooting
{
    public class PushSystemState : IServiceState
    {
        public string Name { get; } = "PushSystem";
        public string PersistedToken { get; set; }
        public string LastSentToken { get; set; }
        public bool PushTokenLibraryIsReady { get; set; }
    }

    public class PushSystemTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IComponentContext _container;

        public PushSystemTroubleshootingStateProvider(IComponentContext container)
        {
            _container = container;
        }

        /// <summary>
        /// Values are read at call time, so comparing PersistedToken with LastSentToken shows
        /// whether the current token has been sent.
        /// </summary>
        public IServiceState GetState() =>
            new PushSystemState
            {
                PersistedToken = _container.Resolve<IPushTokenPersistenceService>().Token,
                PushTokenLibraryIsReady = _container.Resolve<IPushTokenLibrary>().IsReady,
                LastSentToken = _container.Resolve<IPushTokenSender>().LastSentToken
            };
    }
}

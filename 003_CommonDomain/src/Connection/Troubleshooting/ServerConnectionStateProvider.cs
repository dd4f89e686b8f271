/*
 * Provides a troubleshooting snapshot of the trading server connection. The snapshot holds the
 * connection state, the current login, the login from the most recent Authenticated event and the
 * server version.
 */
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.ServerVersion;

namespace Common.Domain.Connection.Troubleshooting
{
    public class ServerConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IServerVersionRepository _serverVersionRepository;
        private ITraderCredentials _lastCredentials;

        public ServerConnectionStateProvider(IServerConnectionStatusProvider serverConnectionStatusProvider, IServerVersionRepository serverVersionRepository)
        {
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _serverVersionRepository = serverVersionRepository;
            // Subscribed for the provider's lifetime. The last credentials survive disconnects, so
            // LastLogin can differ from CurrentLogin, and LastLogin stays null until the first
            // authentication.
            _serverConnectionStatusProvider.Authenticated += OnAuthenticated;
        }

        public IServiceState GetState()
        {
            return new ServerConnectionTroubleshootingState
            {
                State = _serverConnectionStatusProvider.State,
                CurrentLogin = _serverConnectionStatusProvider.CurrentUser?.Login,
                LastLogin = _lastCredentials?.Login,
                ServerVersion = _serverVersionRepository.ServerVersion
            };
        }

        private void OnAuthenticated(AuthenticatedArgs authenticatedArgs)
        {
            _lastCredentials = authenticatedArgs.Credentials;
        }
    }

    /// <summary>
    /// Plain data snapshot for the server connection, shown under the name "Server Connection".
    /// </summary>
    public class ServerConnectionTroubleshootingState : IServiceState
    {
        public ConnectionState State { get; set; }
        public long? CurrentLogin { get; set; }
        public long? LastLogin { get; set; }
        public string ServerVersion { get; set; }

        public string Name => "Server Connection";
    }
}

/*
 * Provides a troubleshooting snapshot of the CId hub connection. The snapshot holds the current
 * state, whether the login was automatic, the current user id and the id of the last user seen
 * logging in.
 */
using Common.Domain.Application;
using Common.Domain.Connection;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Core.Container.Attributes;

namespace Common.Domain.Connection.Troubleshooting
{
    public class HubConnectionStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private ICIdUserProfile _lastLoggedInUser;

        public HubConnectionStateProvider(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            // Subscribed for the provider's lifetime. The last logged-in user is kept after
            // logout, so LastUserId can differ from CurrentUserId, and it stays null until the
            // first LoggedIn event.
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;
        }

        public IServiceState GetState()
        {
            return new HubConnectionTroubleshootingState
            {
                State = _cIdMainConnectionStatusProvider.Status.Value.State,
                IsLoggedInAutomatically = _cIdMainConnectionStatusProvider.IsLoggedInAutomatically,
                CurrentUserId = _cIdMainConnectionStatusProvider.LoggedInUser?.UserId,
                LastUserId = _lastLoggedInUser?.UserId
            };
        }

        private void OnLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs)
        {
            _lastLoggedInUser = cIdLoggedInEventArgs.UserProfile;
        }
    }
    
    /// <summary>
    /// Plain data snapshot for the hub connection, shown under the name "Hub Connection".
    /// </summary>
    public class HubConnectionTroubleshootingState : IServiceState
    {
        public string Name { get; } = "Hub Connection";
        public CIdMainConnectionState State { get; set; }

        public bool IsLoggedInAutomatically { get; set; }

        public long? LastUserId { get; set; }

        public long? CurrentUserId { get; set; }
    }

}

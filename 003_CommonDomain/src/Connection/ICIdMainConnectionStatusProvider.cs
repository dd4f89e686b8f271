/*
 * Extends the logged-in user service with extended ready status and the hub connection status as a
 * variable value source. Events report login, login errors, lost connection, sign-out, auth events
 * and PellaroIsNotAuthenticatedEventReceived. IsLoggedInAutomatically and IsReconnected describe
 * the current session.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.ValueSources;
using System;

namespace Common.Domain.Connection
{
    public interface ICIdMainConnectionStatusProvider : ICIdLoggedInUserService, IReadyStatusProviderExtended
    {
        IVariableValueSource<IHubConnectionStatus> Status { get; }
      
        bool IsLoggedInAutomatically { get; }
        bool IsReconnected { get; }

        event Action<CIdLoggedInEventArgs> LoggedIn;
        event Action<Error> LoginError;
        event Action ConnectionLost;
        event Action SignedOut;
        event Action<CIdAuthEventArgs> AuthEventReceived;
        event Action PellaroIsNotAuthenticatedEventReceived;
    }
}

/*
 * Models the state of the main CId hub connection as a state value plus an optional disconnect
 * reason. Three shared instances cover authenticating, authenticated and disconnected without a
 * reason. The public constructor always builds a disconnected status that carries a reason.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId
{
    public class CIdMainConnectionStatus : IHubConnectionStatus
    {
        public static readonly CIdMainConnectionStatus Authenticating = new CIdMainConnectionStatus(CIdMainConnectionState.Authenticating);
        public static readonly CIdMainConnectionStatus Authenticated = new CIdMainConnectionStatus(CIdMainConnectionState.Authenticated);
        public static readonly CIdMainConnectionStatus DisconnectedWithNoReason = new CIdMainConnectionStatus(CIdMainConnectionState.Disconnected);

        public CIdMainConnectionState State { get; }
        public DisconnectReason? DisconnectReason { get; }

        CIdMainConnectionStatus(CIdMainConnectionState state)
        {
            State = state;
        }

        public CIdMainConnectionStatus(DisconnectReason disconnectReason)
        {
            State = CIdMainConnectionState.Disconnected;
            DisconnectReason = disconnectReason;
        }

        /// <summary>
        /// True when no reason is set or the reason is Manually, so it is also true for the
        /// Authenticating and Authenticated instances, which carry no reason.
        /// </summary>
        public bool IsDisconnectedManually => !DisconnectReason.HasValue || DisconnectReason.Value == Connection.DisconnectReason.Manually;
    }

}

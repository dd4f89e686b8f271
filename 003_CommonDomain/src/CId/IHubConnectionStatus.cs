/*
 * Connection state, with a nullable DisconnectReason and a flag for a manual disconnect.
 */
using Common.Domain.Connection;

namespace Common.Domain.CId
{
    public interface IHubConnectionStatus
    {
        CIdMainConnectionState State { get; }

        DisconnectReason? DisconnectReason { get; }

        bool IsDisconnectedManually { get;}

    }
}

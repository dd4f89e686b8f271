/*
 * A cancellable connection that sends requests as promises or as IServerRequest objects, registers
 * typed event callbacks, reports ready status and connect or disconnect, and must be disposed.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Core.Framework.Extension.Cancellation;
using System;

namespace Common.Domain.CId
{
    public interface ICIdConnection : IRequestAsPromiseSender, IReadyStatusProvider, IDisposable
    {
        void Connect(IPublicCancellationToken cancellationToken);
        /// <summary>
        /// With no argument, the disconnect reason is DisconnectReason.Manually.
        /// </summary>
        void Disconnect(DisconnectReason disconnectReason = DisconnectReason.Manually);

        /// <summary>
        /// Returns an IDisposable, while UnregisterCallback takes the same handler instead.
        /// </summary>
        IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler);
        void UnregisterCallback<TEvent>(Action<TEvent, string> handler);
        IServerRequest SendRequest(object request);

        event Action Connected;
        event Action<DisconnectReason> Disconnected;
    }
}

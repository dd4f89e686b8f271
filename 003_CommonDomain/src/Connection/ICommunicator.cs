/*
 * Sends requests through IRequestSender and lets callers register handlers per event type;
 * RegisterCallback returns an IDisposable, and UnregisterCallback takes the same handler.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using System;

namespace Common.Domain.Connection
{
    public interface ICommunicator : IRequestSender, IReadyStatusProviderExtended
    {
        IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler);
        void UnregisterCallback<TEvent>(Action<TEvent, string> handler);
    }
}

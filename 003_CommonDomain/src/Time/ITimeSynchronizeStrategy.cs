/*
 * Declares a disposable strategy that sends server time requests and reports each received server
 * time through an event.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Time
{
    public interface ITimeSynchronizeStrategy : IReadyStatusProvider, IDisposable
    {
        event Action<DateTime> ServerTimeReceived;
        void SendRequestServerTime();
    }
}

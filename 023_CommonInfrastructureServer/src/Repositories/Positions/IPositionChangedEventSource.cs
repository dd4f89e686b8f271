/*
 * Emits protobuf position-changed events paired with a string, and Start, Suspend and Reset
 * control it. The constraint restricts the event type.
 */
using System;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public interface IPositionChangedEventSource<TProtoEvent> : IDisposable
        where TProtoEvent: IProtoPositionChangedEvent
    {
        void Start();
        void Suspend();
        void Reset();

        event Action<string, TProtoEvent> PositionChanged;
    }
}

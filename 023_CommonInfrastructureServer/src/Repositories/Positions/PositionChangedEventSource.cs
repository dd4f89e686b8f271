/*
 * Forwards server events of one type as PositionChanged, buffering them while the source is not
 * started. Start replays the buffered events in arrival order and empties the buffer. Suspend
 * stops forwarding, so later events are buffered again. Reset discards buffered events without
 * raising them. The server callback is registered on construction and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    public class PositionChangedEventSource<TProtoEvent> : IPositionChangedEventSource<TProtoEvent>
        where TProtoEvent : IProtoPositionChangedEvent
    {
        private readonly List<Tuple<string, TProtoEvent>> _pendingEvents = new List<Tuple<string, TProtoEvent>>();
        private readonly IServerCommunicator _serverCommunicator;
        private bool _isStarted;

        public PositionChangedEventSource(IServerCommunicator serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
            _serverCommunicator.RegisterCallback<TProtoEvent>(OnProtoChangedEvent);
        }

        public void Start()
        {
            // A repeated Start returns here, so buffered events are never replayed twice.
            if (_isStarted)
            {
                return;
            }

            _isStarted = true;
            // Replays from a snapshot and clears the buffer afterwards. Because the started flag
            // is already set, events arriving during the replay are raised directly instead of
            // being buffered.
            foreach (var pendingEvent in _pendingEvents.ToArray())
            {
                RaiseChanged(pendingEvent.Item1, pendingEvent.Item2);
            }

            _pendingEvents.Clear();
        }

        public void Suspend()
        {
            _isStarted = false;
        }

        public void Reset()
        {
            _pendingEvents.Clear();
        }

        public event Action<string, TProtoEvent> PositionChanged;

        private void OnProtoChangedEvent(TProtoEvent @event, string cmdId)
        {
            if (_isStarted)
            {
                RaiseChanged(cmdId, @event);
            }
            else
            {
                _pendingEvents.Add(new Tuple<string, TProtoEvent>(cmdId, @event));
            }
        }

        private void RaiseChanged(string cmdId, TProtoEvent protoEvent)
        {
            PositionChanged?.Invoke(cmdId, protoEvent);
        }

        public void Dispose()
        {
            // Only the callback is removed. Buffered events stay in the list and are never raised.
            _serverCommunicator.UnregisterCallback<TProtoEvent>(OnProtoChangedEvent);
        }
    }
}

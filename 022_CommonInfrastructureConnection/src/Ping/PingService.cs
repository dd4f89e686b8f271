/*
 * Pings the server one request at a time while the communicator is ready, timing each round trip.
 * Sending stops the send timer and starts a timeout timer and a stopwatch. A response stops both,
 * records the reported PingTime, raises PingReceived and restarts the send timer for the next
 * ping. If no reply comes in time, OnPingTimeout is raised with the time waited so far. Subclasses
 * supply the request object, register their response type with OnPingResponse, and unregister it
 * in OnDispose.
 */
using System;
using Common.Connection.Connection.Responses;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Connection.Ping
{
    public abstract class PingService : ReadyStatusWrapper
    {
        private readonly IPowerConsumingMainThreadTimer _pingTimeoutTimer;
        private readonly IPowerConsumingMainThreadTimer _sendPingTimer;
        private readonly IStopwatch _timeoutStopwatch;

        protected readonly IServerCommunicator ServerCommunicator;
        private TimeSpan _lastPingTime = TimeSpan.Zero;

        protected abstract object CreatePingRequest();
        protected abstract void OnDispose();

        protected PingService(IServerCommunicator serverCommunicator,
            IPowerConsumingMainThreadTimerFactory timerFactory,
            IStopwatchFactory stopWatchFactory) : base(serverCommunicator)
        {
            _timeoutStopwatch = stopWatchFactory.Create();
            ServerCommunicator = serverCommunicator;
            _sendPingTimer = timerFactory.Create(SendPingRequest, 1.Seconds(), false);
            _pingTimeoutTimer = timerFactory.Create(PingTimeout, 1.Seconds(), false);
            IsReadyChanged += OnIsReadyChanged;

            // A communicator that is already ready triggers no IsReadyChanged, so the first ping
            // is sent right away here.
            if (serverCommunicator.IsReady)
            {
                SendPingRequest();
            }
        }
        public event Action<TimeSpan> PingReceived;
        public event Action<TimeSpan> OnPingTimeout;
        public event Action PingSent;

        private void OnIsReadyChanged()
        {
            if (IsReady)
            {
                // After a change to ready, the first ping waits one send-timer interval.
                _sendPingTimer.Start();
                return;
            }

            // Both timers stop, so no timeout is reported while the connection is not ready.
            _sendPingTimer.Stop();
            _pingTimeoutTimer.Stop();
        }

        private void PingTimeout()
        {
            OnPingTimeout.Raise(_timeoutStopwatch.Elapsed);
        }

        private void SendPingRequest()
        {
            ServerCommunicator.SendRequestWithoutSubscription(CreatePingRequest());
            // The send timer stays stopped until OnPingResponse restarts it, which keeps at most
            // one ping outstanding.
            _sendPingTimer.Stop();

            PingSent.Raise();

            // The timeout adapts to the last measured ping: after a 250 ms ping it is 1.25 s, and
            // before any response, with _lastPingTime at zero, it is 1 s.
            _pingTimeoutTimer.Interval = 1.Second() + _lastPingTime;
            _pingTimeoutTimer.Start();
            _timeoutStopwatch.Restart();
        }

        protected void OnPingResponse(PingResponse pingResponse, string cmdId)
        {
            _pingTimeoutTimer.Stop();
            _timeoutStopwatch.Stop();

            _lastPingTime = pingResponse.PingTime;
            PingReceived.Raise(_lastPingTime);

            _sendPingTimer.Start();
        }

        public override void Dispose()
        {
            // After the base class is disposed, the handlers are detached, both timers are
            // disposed, and OnDispose then lets the subclass remove its response callback.
            base.Dispose();
            IsReadyChanged -= OnIsReadyChanged;
            _sendPingTimer.Tick -= SendPingRequest;
            _pingTimeoutTimer.Tick -= PingTimeout;
            _sendPingTimer.Dispose();
            _pingTimeoutTimer.Dispose();
            OnDispose();
        }
    }
}

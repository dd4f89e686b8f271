using System;
using System.Threading;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.PipelineManagement;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;

namespace Common.Connection.Connection.Services
{
    /// <summary>
    /// While started, sends a heartbeat event through the manager's pipeline once a period, the
    /// same period in which the server sends its own, so the peer sees the connection alive.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IHeartbeatService))]
    public sealed class HeartbeatService : IHeartbeatService, IDisposable
    {
        public static readonly TimeSpan HeartbeatPeriod = TimeSpan.FromSeconds(30);

        private readonly IPipelineManager _pipelineManager;
        private readonly object _syncObject = new object();
        private Timer _timer;

        public HeartbeatService(IPipelineManager pipelineManager)
        {
            _pipelineManager = pipelineManager;
        }

        public bool IsStarted
        {
            get
            {
                lock (_syncObject)
                {
                    return _timer != null;
                }
            }
        }

        /// <summary>
        /// A second Start while started changes nothing.
        /// </summary>
        public void Start()
        {
            lock (_syncObject)
            {
                if (_timer != null)
                {
                    return;
                }
                _timer = new Timer(_ => SendHeartbeat(), null, HeartbeatPeriod, HeartbeatPeriod);
            }
        }

        public void Stop()
        {
            lock (_syncObject)
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void SendHeartbeat()
        {
            _pipelineManager.SendMessage(new SendRequestMessage(new ProtoHeartbeatEvent()));
        }
    }
}

/*
 * Estimates the server's current time from the lowest measured latency and announces each time
 * that estimate changes. The constructor subscribes to the latency service's LatencyChanged and
 * re-raises it as Synchronized; Dispose removes that subscription. Readiness comes from
 * ReadyStatusWrapper, which is built on the same latency service.
 */
using System;

using Common.Domain.Application.Ready;
using Common.Domain.Latency;

using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Time
{
    /// <summary>
    /// Registered as one shared instance under both the interface and the concrete type.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerDateTimeRepository), typeof(ServerDateTimeRepository))]
    public class ServerDateTimeRepository : ReadyStatusWrapper, IServerDateTimeRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ServerDateTimeRepository");
        private readonly IServerLatencyMeasureService _serverLatencyMeasureService;

        public ServerDateTimeRepository(IServerLatencyMeasureService serverLatencyMeasureService)
            : base(serverLatencyMeasureService)
        {
            _serverLatencyMeasureService = serverLatencyMeasureService;
            _serverLatencyMeasureService.LatencyChanged += OnServerLatencyChanged;
        }

        public event Action Synchronized;

        /// <summary>
        /// Null until the latency service has a minimum latency; otherwise it is computed anew from
        /// CurrentMinLatency on each read rather than cached.
        /// </summary>
        public DateTime? Now => _serverLatencyMeasureService.CurrentMinLatency?.GetServerTime();

        private void OnServerLatencyChanged()
        {
            // Subscribers are notified before the new time is logged, so the log line reflects the
            // same Now they can read.
            Synchronized.Raise();
            _logger.Trace("Server date time is set to {0}", Now);
        }

        public override void Dispose()
        {
            base.Dispose();
            _serverLatencyMeasureService.LatencyChanged -= OnServerLatencyChanged;
        }
    }
}

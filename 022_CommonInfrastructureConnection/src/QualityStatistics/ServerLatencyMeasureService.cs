/*
 * Takes one latency sample on request. Update arms a flag, and the next market ping received
 * stores its time in whole milliseconds and raises Updated. Dispose detaches from the ping
 * service.
 */
using System;
using Common.Container.Helpers.Attributes;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Container.Lifetime;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.QualityStatistics
{
    /// <summary>
    /// Stores the latency of the first market ping received after an update was requested.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IServerLatencyMeasureService))]
    public class ServerLatencyMeasureService : IServerLatencyMeasureService
    {
        private readonly IMarketPingService _marketPingService;
        /// <summary>
        /// Several Update calls before a ping still produce only one sample, because the first ping
        /// clears the flag.
        /// </summary>
        private bool _updateLantencyOnNextPing;

        public event Action Updated;

        public ServerLatencyMeasureService(IMarketPingService marketPingService)
        {
            _marketPingService = marketPingService;
            _marketPingService.PingReceived += OnMarketPingRecieved;
        }

        /// <summary>
        /// Stays 0 until the first armed ping arrives.
        /// </summary>
        public long Latency { get; private set; }
       
        public void Update()
        {
            _updateLantencyOnNextPing = true;
        }

        public void Dispose()
        {
            _marketPingService.PingReceived -= OnMarketPingRecieved;
        }

        #region Event handlers

        private void OnMarketPingRecieved(TimeSpan pingTime)
        {
            if (_updateLantencyOnNextPing)
            {
                _updateLantencyOnNextPing = false;
                // The cast truncates the value. For example, a ping of 12.7 ms is stored as 12.
                Latency = (long)pingTime.TotalMilliseconds;
                Updated.Raise();
            }
        }

        #endregion
    }
}

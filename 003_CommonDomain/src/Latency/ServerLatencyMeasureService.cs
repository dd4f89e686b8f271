using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.Domain.Timers;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time.Ticks;

namespace Common.Domain.Latency
{
    /// <summary>
    /// While the server time strategy is ready, asks the server for its time at a fixed interval
    /// and takes the round trip of each answer as a latency sample. The sample with the lowest
    /// latency gives the most exact server time and is kept as CurrentMinLatency. Ready once a
    /// sample exists; a reconnection starts the measurement again.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerLatencyMeasureService))]
    public class ServerLatencyMeasureService : ReadyStatusProviderBase, IServerLatencyMeasureService
    {
        private const int SamplesCountTakenIntoAccount = 10;
        private static readonly TimeSpan MeasureInterval = TimeSpan.FromSeconds(10);

        private readonly ITimeSynchronizeStrategy _timeSynchronizeStrategy;
        private readonly ILongTickProvider _tickProvider;
        private readonly ILatencyMeasurementFactory _latencyMeasurementFactory;
        private readonly IAverageLatencyCalculator _averageLatencyCalculator;
        private readonly IActiveStateMainThreadTimer _timer;
        private readonly Queue<double> _latencies = new Queue<double>();
        /// <summary>
        /// Tick count when the pending request was sent; null while no request waits for its
        /// answer.
        /// </summary>
        private long? _requestSentTicks;

        public ServerLatencyMeasureService(
            ITimeSynchronizeStrategy timeSynchronizeStrategy,
            ILongTickProvider tickProvider,
            ILatencyMeasurementFactory latencyMeasurementFactory,
            IFactory<int, IAverageLatencyCalculator> averageLatencyCalculatorFactory,
            IActiveStateMainThreadTimerFactory timerFactory)
            : base(ThreadKind.Main)
        {
            _timeSynchronizeStrategy = timeSynchronizeStrategy;
            _tickProvider = tickProvider;
            _latencyMeasurementFactory = latencyMeasurementFactory;
            _averageLatencyCalculator = averageLatencyCalculatorFactory.Create(SamplesCountTakenIntoAccount);
            _timer = timerFactory.CreateActiveStateMainThreadTimer(SendRequest, MeasureInterval);

            _timeSynchronizeStrategy.ServerTimeReceived += OnServerTimeReceived;
            _timeSynchronizeStrategy.IsReadyChanged += OnStrategyIsReadyChanged;
            OnStrategyIsReadyChanged();
        }

        public ILatencyMeasurement CurrentMinLatency { get; private set; }

        public double? CurrentLatency { get; private set; }

        public double? CurrentAverageLatency { get; private set; }

        public event Action LatencyChanged;

        private void OnStrategyIsReadyChanged()
        {
            _timer.Stop();
            _requestSentTicks = null;

            if (!_timeSynchronizeStrategy.IsReady)
            {
                IsReady = false;
                return;
            }

            _latencies.Clear();
            CurrentMinLatency = null;
            CurrentLatency = null;
            CurrentAverageLatency = null;
            IsReady = false;

            SendRequest();
            _timer.Start();
        }

        private void SendRequest()
        {
            _requestSentTicks = _tickProvider.MillisecondsCount;
            _timeSynchronizeStrategy.SendRequestServerTime();
        }

        /// <summary>
        /// An answer without a request of this service waiting is not measured.
        /// </summary>
        private void OnServerTimeReceived(DateTime serverTime)
        {
            if (_requestSentTicks == null)
                return;

            var ticksAfterResponse = _tickProvider.MillisecondsCount;
            double latency = ticksAfterResponse - _requestSentTicks.Value;
            _requestSentTicks = null;

            _latencies.Enqueue(latency);
            if (_latencies.Count > SamplesCountTakenIntoAccount)
                _latencies.Dequeue();

            CurrentLatency = latency;
            CurrentAverageLatency = _averageLatencyCalculator.GetAverage(_latencies);
            if (CurrentMinLatency == null || latency <= CurrentMinLatency.Latency)
                CurrentMinLatency = _latencyMeasurementFactory.Create(latency, ticksAfterResponse, serverTime);

            IsReady = true;
            LatencyChanged.Raise();
        }

        public void Dispose()
        {
            _timeSynchronizeStrategy.ServerTimeReceived -= OnServerTimeReceived;
            _timeSynchronizeStrategy.IsReadyChanged -= OnStrategyIsReadyChanged;
            _timer.Dispose();
            _timeSynchronizeStrategy.Dispose();
        }
    }
}

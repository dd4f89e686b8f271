/*
 * Builds a chart source of custom time-frame bars on top of a parent chart source token and keeps
 * its own bar list in _data. Initialize copies the parent's loading and error state, aggregates at
 * once if the parent has already loaded, and then subscribes to the parent's events. The initial
 * load aggregates every parent bar with a long-lived aggregator. History loads use a fresh
 * aggregator and carry over the data the previous command left unapplied. Live updates feed only
 * the updated tail of the parent to the long-lived aggregator. Dispose unsubscribes and disposes
 * the parent token.
 */
using System;
using JetBrains.Annotations;
using Common.Domain.Chart.ChartSource;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.TrendBars;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars
{
    [Export(InstanceKind.PerDependency, typeof(CustomTimeBarsSourceOrigin))]
    public class CustomTimeBarsSourceOrigin : ChartSourceOriginBase, IChartSourceOrigin, IDisposable
    {
        private readonly IAggregateCustomTimeBarsCommandFactory _aggregateCustomTimeBarsCommandFactory;
        private readonly ICustomTimeBarAggregatorFactory _customTimeBarAggregatorFactory;

        private readonly TrendBarsSourceData _data;
        private readonly IChartSourceToken _parentSourceToken;
        [CanBeNull]
        private ICustomTimeBarAggregator _aggregator;
        [CanBeNull]
        private TrendBarsSourceData _aggregatorLastNotAppliedData;

        public CustomTimeBarsSourceOrigin(IChartSourceToken parentSourceToken, ChartFramePeriod framePeriod,
            ICustomTimeBarAggregatorFactory customTimeBarAggregatorFactory,
            IAggregateCustomTimeBarsCommandFactory aggregateCustomTimeBarsCommandFactory,
            IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory)
            : base(parentSourceToken.SymbolName, framePeriod, chartSourceTokenFactory)
        {
            _parentSourceToken = parentSourceToken;
            _customTimeBarAggregatorFactory = customTimeBarAggregatorFactory;
            _aggregateCustomTimeBarsCommandFactory = aggregateCustomTimeBarsCommandFactory;

            _data = new TrendBarsSourceData(2000);
        }

        public event Action<int> HistoryLoaded;
        public event Action<int, bool> LiveDataUpdated;

        /// <summary>
        /// Handles an already-loaded parent directly before subscribing, so an initial load that
        /// finished earlier is not missed.
        /// </summary>
        public void Initialize()
        {
            IsLoading = _parentSourceToken.IsLoading;
            Error = _parentSourceToken.Error;
            if (_parentSourceToken.IsInitialLoaded)
            {
                OnParentSourceInitialLoaded();
            }

            _parentSourceToken.IsLoadingChanged += OnParentSourceIsLoadingChanged;
            _parentSourceToken.InitialLoaded += OnParentSourceInitialLoaded;
            _parentSourceToken.HistoryLoaded += OnParentSourceHistoryLoaded;
            _parentSourceToken.LiveDataUpdated += OnParentSourceLiveDataUpdated;
            _parentSourceToken.ErrorHandled += OnParentSourceErrorHandled;
        }

        /// <summary>
        /// Intentionally empty; reloading is driven by the parent's loading events.
        /// </summary>
        public void ReloadAsync()
        {
        }

        public void LoadHistoryAsync()
        {
            _parentSourceToken.LoadHistoryAsync();
        }

        /// <summary>
        /// Commands run against the aggregated bars, not against the parent's bars.
        /// </summary>
        public void InvokeCommand(IChartSourceCommand command)
        {
            command.Handle(_data);
        }

        public DateTimeKey GetOpenTimeByIndex(int index)
        {
            return _data.GetOpenTimeByIndex(index);
        }

        public int GetIndexByOpenTime(DateTimeKey openTime, bool estimate)
        {
            return _data.GetIndexByOpenTime(openTime, estimate);
        }
        public int Count
        {
            get { return _data.Count; }
        }

        public bool HasMoreHistory
        {
            get { return _parentSourceToken.HasMoreHistory; }
        }

        private void OnParentSourceInitialLoaded()
        {
            _data.Clear();

            _aggregator = _customTimeBarAggregatorFactory.Create(FramePeriod.ToTimeFramePeriod());
            // Covers the parent's bars from index 0 for its full Count.
            var command = _aggregateCustomTimeBarsCommandFactory.Create(_aggregator, 0,
                _parentSourceToken.Count, false);
            _parentSourceToken.InvokeCommand(command);
            _aggregatorLastNotAppliedData = command.NotAppliedData;

            // The aggregator keeps its live bar after Flush so live updates can extend it.
            var result = _aggregator.Flush();

            _data.AddRange(result.Result);
            // Set only after _data holds the aggregated bars.
            IsInitialLoaded = true;
        }

        private void OnParentSourceHistoryLoaded(int historyCount)
        {
            // Uses a fresh aggregator so older history does not disturb the long-lived
            // aggregator's live bar.
            var aggregator = _customTimeBarAggregatorFactory.Create(FramePeriod.ToTimeFramePeriod());
            var command =
                _aggregateCustomTimeBarsCommandFactory.Create(aggregator, 0, historyCount, _aggregatorLastNotAppliedData);

            _parentSourceToken.InvokeCommand(command);
            _aggregatorLastNotAppliedData = command.NotAppliedData;
            var result = aggregator.Flush();

            var count = _data.InsertRange(result.Result);

            // Reports the count returned by InsertRange, not the parent's historyCount.
            HistoryLoaded.Raise(count);
        }

        private void OnParentSourceLiveDataUpdated(int updatedCount, bool isNewBar)
        {
            if (_aggregator == null)
            {
                // A live update that arrives before the initial aggregation is treated as an
                // invalid call order.
                throw new InvalidOperationException();
            }

            // Example: a parent Count of 500 with 2 updated bars starts at index 498 and covers 2
            // bars.
            var command = _aggregateCustomTimeBarsCommandFactory.Create(_aggregator,
                _parentSourceToken.Count - updatedCount, updatedCount, isNewBar);

            _parentSourceToken.InvokeCommand(command);
            var result = _aggregator.Flush();

            var count = _data.AddRange(result.Result);

            // The new-bar flag comes from the aggregator, because several parent bars can fall
            // into one custom bar.
            LiveDataUpdated.Raise(count, result.IsNewBar);
        }

        private void OnParentSourceErrorHandled()
        {
            Error = _parentSourceToken.Error;
        }

        private void OnParentSourceIsLoadingChanged()
        {
            // A fresh load that starts before the parent has loaded clears the error and the
            // loaded flag.
            if (_parentSourceToken.IsLoading && !_parentSourceToken.IsInitialLoaded)
            {
                Error = null;
                IsInitialLoaded = false;
            }

            IsLoading = _parentSourceToken.IsLoading;
        }

        #region IDisposable Members

        public void Dispose()
        {
            _parentSourceToken.IsLoadingChanged -= OnParentSourceIsLoadingChanged;
            _parentSourceToken.InitialLoaded -= OnParentSourceInitialLoaded;
            _parentSourceToken.HistoryLoaded -= OnParentSourceHistoryLoaded;
            _parentSourceToken.LiveDataUpdated -= OnParentSourceLiveDataUpdated;
            _parentSourceToken.ErrorHandled -= OnParentSourceErrorHandled;

            // This origin owns the parent token, so disposing the origin also disposes the parent.
            _parentSourceToken.Dispose();
        }

        #endregion
    }
}

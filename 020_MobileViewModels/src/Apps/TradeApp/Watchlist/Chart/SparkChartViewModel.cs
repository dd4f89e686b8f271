/*
 * Supplies a watchlist row's spark chart: the newest close prices from the symbol's loaded
 * history, whether those prices amount to data, and an up, down or neutral direction taken from
 * the symbol's daily change. The constructor subscribes to the symbol wrapper, the current symbol
 * item, its daily change source, the chart data source and the settings, then queues a
 * low-priority main-thread load. History, bar and reload events refresh the three calculated
 * fields in a fixed order because each later field reads the one before. A symbol swap moves the
 * per-item subscriptions to the new item, and Dispose removes every subscription and cancels a
 * pending load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Common.Domain.Extensions;
using Common.Domain.Symbols;
using Common.Domain.TrendBars;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart
{
    /// <summary>
    /// Registered per dependency, so each consumer gets its own instance with its own chart data
    /// source and subscriptions, all of which Dispose must release.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(ISparkChartViewModel))]
    public class SparkChartViewModel : ViewModel, ISparkChartViewModel
    {
        /// <summary>
        /// Shared two-element placeholder, both values zero, returned when history holds fewer than
        /// two closes; HasData reads a count of exactly two as no data.
        /// </summary>
        private static readonly double[] _emptyClosePrices = new double[2];

        private readonly ICalculatedField<SparkChartDirectionType> _directionTypeField;
        private readonly ICalculatedField<bool> _hasDataField;
        private readonly IMainThreadChartDataSource _mainThreadChartDataSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ICalculatedField<IReadOnlyList<double>> _pointsField;
        private readonly ISparkChartSettingsStorage _sparkChartSettingsStorage;
        private readonly IWatchlistSymbolWrapper _symbolWrapper;
        /// <summary>
        /// Cancelled in Dispose so that a load still queued on the dispatcher does not run against
        /// a disposed data source.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        /// <summary>
        /// Both fields are replaced together in OnSymbolItemChanged; they are kept so the handlers
        /// attached to the old item and its daily change source can be detached.
        /// </summary>
        private IWatchlistSymbolItem _currentWatchlistSymbolItem;
        private IValueSourcePerDependency<PriceDeviation?> _dailyChangeValueSource;

        public SparkChartViewModel(
            IWatchlistSymbolWrapper symbolWrapper,
            IMainThreadChartDataSourceFactory mainThreadChartDataSourceFactory,
            ISparkChartSettingsStorage sparkChartSettingsStorage,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _symbolWrapper = symbolWrapper;
            _sparkChartSettingsStorage = sparkChartSettingsStorage;
            _mainThreadDispatcher = mainThreadDispatcher;
            // The data source is created per instance and disposed at the end of Dispose.
            _mainThreadChartDataSource = mainThreadChartDataSourceFactory.Create();

            _currentWatchlistSymbolItem = _symbolWrapper.WatchlistSymbolItem;
            _dailyChangeValueSource = _currentWatchlistSymbolItem.DailyChange;
            _pointsField = CalculatedFields.CreateCalculatedField<IReadOnlyList<double>>(this,
                nameof(Points),
                CalculatePoints);

            // HasData is false only when Points holds exactly two values, which is the size of the
            // _emptyClosePrices placeholder.
            _hasDataField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(HasData),
                () => Points.Count != 2);

            _directionTypeField = CalculatedFields.CreateCalculatedField(
                this,
                nameof(DirectionType),
                CalculateDirectionType);

            // The first two subscriptions follow the current item and are moved by
            // SetCurrentWatchlistSymbolItem and SetDailyChangeValueSource; every subscription made
            // here is removed in Dispose.
            _currentWatchlistSymbolItem.SymbolStateChanged += OnSymbolStateChanged;
            _dailyChangeValueSource.Invalidated += OnDailyChangeInvalidated;
            _symbolWrapper.SymbolItemChanged += OnSymbolItemChanged;

            _mainThreadChartDataSource.DataManager.HistoryLoaded += OnHistoryLoaded;
            _mainThreadChartDataSource.DataManager.Bar += OnBarReceived;
            _mainThreadChartDataSource.Reloaded += OnChartDataSourceReloaded;

            _sparkChartSettingsStorage.Changed += SparkChartSettingsStorageOnChanged;

            // The load is deferred to the dispatcher instead of run here, and LoadChartIfNeeded
            // skips it if history is already loaded by then.
            ScheduleLoadChart();
        }

        public SparkChartDirectionType DirectionType => _directionTypeField.Value;

        public bool HasData => _hasDataField.Value;

        public IReadOnlyList<double> Points => _pointsField.Value;

        private void ScheduleLoadChart()
        {
            // Runs at low priority on the main thread; the token lets Dispose cancel it, and the
            // returned task is not awaited.
            _mainThreadDispatcher.ExecuteAsync(LoadChartIfNeeded, DispatcherPriority.Low, _cancellationTokenSource.Token)
                .HandleCancellation()
                .IgnoreResult();
        }

        private void SparkChartSettingsStorageOnChanged()
        {
            // A settings change always reloads, so a new period fetches history at its own time
            // frame; the fields refresh when the data source raises its load events.
            LoadData();
        }

        /// <summary>
        /// Gets enumerated type for <see cref="TimeFrame"/>
        /// </summary>
        /// <returns>Time frame</returns>
        private TimeFrame GetTimeFrame()
        {
            return _sparkChartSettingsStorage.SparkChartPeriod.GetTimeFrame();
        }

        /// <summary>
        /// Direction is Neutral without data, when the symbol is disabled or in a market break, or
        /// when no daily change is known; otherwise the sign of the percentage decides, so -0.5
        /// gives Negative and 0 or 1.2 gives Positive.
        /// </summary>
        private SparkChartDirectionType CalculateDirectionType()
        {
            if (!this.HasData || _currentWatchlistSymbolItem.SymbolState.IsSymbolDisabledOrMarketBreak())
                return SparkChartDirectionType.Neutral;

            var dailyChange = _dailyChangeValueSource.Value;
            return dailyChange.HasValue
                ? dailyChange.Value.PriceDeviationInPercentage < 0
                    ? SparkChartDirectionType.Negative
                    : SparkChartDirectionType.Positive
                : SparkChartDirectionType.Neutral;
        }

        private void OnSymbolItemChanged()
        {
            // The item must be replaced first because SetDailyChangeValueSource reads DailyChange
            // from the new current item.
            SetCurrentWatchlistSymbolItem();
            SetDailyChangeValueSource();
            this._directionTypeField.Refresh();
        }

        private void SetCurrentWatchlistSymbolItem()
        {
            // Detaching from the old item before replacing it stops that item from still
            // refreshing this view model.
            this._currentWatchlistSymbolItem.SymbolStateChanged -= OnSymbolStateChanged;
            this._currentWatchlistSymbolItem = this._symbolWrapper.WatchlistSymbolItem;
            this._currentWatchlistSymbolItem.SymbolStateChanged += OnSymbolStateChanged;
        }

        private void OnSymbolStateChanged()
        {
            this._directionTypeField.Refresh();
        }

        private void SetDailyChangeValueSource()
        {
            // Same detach-then-attach order as for the symbol item, so only the current daily
            // change source raises OnDailyChangeInvalidated.
            this._dailyChangeValueSource.Invalidated -= OnDailyChangeInvalidated;
            this._dailyChangeValueSource = this._currentWatchlistSymbolItem.DailyChange;
            this._dailyChangeValueSource.Invalidated += OnDailyChangeInvalidated;
        }

        private void OnDailyChangeInvalidated()
        {
            this._directionTypeField.Refresh();
        }

        /// <summary>
        /// Load data if not loaded yet
        /// </summary>
        private void LoadChartIfNeeded()
        {
            // Prevents the deferred constructor load from repeating a load that has already
            // completed.
            if (_mainThreadChartDataSource.DataManager.IsHistoryLoaded)
                return;

            LoadData();
        }

        /// <summary>
        /// Perform loading of data from algo data source
        /// </summary>
        private void LoadData()
        {
            var timeFrame = GetTimeFrame();
            // Loads history for the current item's symbol name with a chart period built from the
            // configured time frame.
            _mainThreadChartDataSource.Load(_currentWatchlistSymbolItem.Name, ChartFramePeriod.FromTimeFrame(timeFrame));
        }

        private void OnBarReceived()
        {
            RefreshCalculatedFields();
        }

        private void OnHistoryLoaded(IMainThreadDataManager mainThreadDataManager)
        {
            RefreshCalculatedFields();
        }

        private void OnChartDataSourceReloaded()
        {
            RefreshCalculatedFields();
        }

        private void RefreshCalculatedFields()
        {
            // The order matters: HasData reads Points and DirectionType reads HasData, so
            // refreshing them in another order could compute from stale values.
            this._pointsField.Refresh();
            this._hasDataField.Refresh();
            this._directionTypeField.Refresh();
        }

        /// <summary>
        /// Calculation algorithm for Points field
        /// </summary>
        /// <returns>Collection of close prices</returns>
        private IReadOnlyList<double> CalculatePoints()
        {
            // Before history is loaded Points is an empty array, not the two-value placeholder.
            if (!_mainThreadChartDataSource.DataManager.IsHistoryLoaded)
                return new double[0];

            var prices = GetClosePrices(_mainThreadChartDataSource.DataManager);
            return prices;
        }

        private double[] GetClosePrices(IMainThreadDataManager dataManager)
        {
            const int minCount = 2;
            var closeDataSeries = dataManager.Close;
            // With 0 or 1 closes the shared placeholder is returned, and otherwise the newest
            // closes are taken from the series.
            return closeDataSeries.Count < minCount ? _emptyClosePrices : GetClosePrices(closeDataSeries.Data);
        }

        private double[] GetClosePrices(IEnumerable<double> closeData)
        {
            var pointsCount = _sparkChartSettingsStorage.SparkChartPeriod.GetPointsCount();
            // Reverse, Take, Reverse keeps the newest pointsCount closes in their original order.
            // For example, Day keeps 48, so 100 closes yield the last 48 and 30 closes yield all
            // 30.
            return closeData.AsEnumerable()
                    .Reverse()
                    .Take(pointsCount)
                    .Reverse()
                    .ToArray()
                ;
        }

        #region Disposable members
        
        public void Dispose()
        {
            // Detaches from the item and daily change source attached last, cancels any queued
            // load, and disposes the data source only after its events are detached.
            this._currentWatchlistSymbolItem.SymbolStateChanged -= OnSymbolStateChanged;
            this._dailyChangeValueSource.Invalidated -= OnDailyChangeInvalidated;
            this._mainThreadChartDataSource.DataManager.HistoryLoaded -= OnHistoryLoaded;
            this._mainThreadChartDataSource.DataManager.Bar -= OnBarReceived;
            this._mainThreadChartDataSource.Reloaded -= OnChartDataSourceReloaded;
            this._symbolWrapper.SymbolItemChanged -= OnSymbolItemChanged;
            this._sparkChartSettingsStorage.Changed -= SparkChartSettingsStorageOnChanged;
            this._cancellationTokenSource.CancelAndDispose();
            this._mainThreadChartDataSource.Dispose();
        }
        
        #endregion
    }
}

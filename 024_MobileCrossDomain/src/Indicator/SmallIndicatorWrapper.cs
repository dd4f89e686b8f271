/*
 * Wraps one indicator instance over a chart source and recalculates it incrementally. The
 * constructor creates the indicator through the activator, injects the context's services, binds
 * output series, and subscribes to chart data changes, to changes of input series found among the
 * parameters, and to quote updates. Each event lowers a dirty start index. Calculate then reruns
 * the indicator from the lower of that index and the already calculated count, up to the chart's
 * current count. Dispose removes every subscription the constructor added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using Mobile.CrossDomain.NewChartApi.Deprecated;
using Mobile.CrossDomain.Wrapper;

namespace Mobile.CrossDomain.Indicator
{
	public class SmallIndicatorWrapper : ISmallIndicatorWrapper
	{
		readonly AlgoContext _algoContext;
		/// <summary>
		/// Holds the parameter values that are themselves indicator series; a change in any of them
		/// marks this wrapper dirty from the changed index.
		/// </summary>
		readonly ISmallIndicatorSeriesBase[] _incomingIndicatorSeries;

		/// <summary>
		/// Holds the number of bars covered by the last successful pass.
		/// </summary>
		int _calculatedCount;
		/// <summary>
		/// Holds the lowest index changed since the last pass began. int.MaxValue means no change
		/// has arrived since then.
		/// </summary>
		int _dataChangedStartIndex;
		/// <summary>
		/// While set, a nested Calculate call returns at once without calculating.
		/// </summary>
		bool _isCalculating;

		public SmallIndicatorWrapper(
			ISmallChartSource chartSource,
			Type clrIndicatorType,
			Dictionary<string, object> parameterValues,
			AlgoContext algoContext,
			IAlgoActivator algoActivator,
			bool isRootIndicator)
		{
			_algoContext = algoContext;

			ChartSource = chartSource;
			Indicator = CreateIndicatorInternal(clrIndicatorType, parameterValues, _algoContext, algoActivator, isRootIndicator);

			_incomingIndicatorSeries = parameterValues.Values
				.OfType<ISmallIndicatorSeriesBase>()
				.ToArray();

			_dataChangedStartIndex = 0;
			_calculatedCount = 0;
			_isCalculating = false;

			ChartSource.DataChanged += UpdateChangedStartIndex;

			foreach (var series in _incomingIndicatorSeries)
				series.Changed += OnChartSourceDataChanged;

			// A quote update for any symbol dirties only the last bar of this chart.
			_algoContext.SymbolsObserver.QuotesUpdated += OnSymbolsObserverQuotesUpdated;
		}

		public ISmallChartSource ChartSource { get; }

		public dorlaTor.API.Indicator Indicator { get; }

		public void Initialize()
		{
			Indicator.InitializeInternal();
		}

		public void Calculate()
		{
			if (_isCalculating)
				return;

			// Example: with 100 bars calculated and a change from 95, the pass starts at 95. With
			// no change, the index was capped at 100, so only newly added bars run.
			var calculationStartIndex = Math.Min(_dataChangedStartIndex, _calculatedCount);
			// The index is reset before the pass, so changes raised during it stay recorded for
			// the next call.
			_dataChangedStartIndex = int.MaxValue;

			try
			{
				_calculatedCount = CalculateInternal(calculationStartIndex);
			}
			catch
			{
				// On failure the start index is restored so the failed range is retried, while
				// _calculatedCount keeps its old value.
				UpdateChangedStartIndex(calculationStartIndex);
				throw;
			}

			// Caps the dirty index at the calculated range so the next pass skips it, unless
			// an event during the pass lowered it further.
			if (_dataChangedStartIndex > _calculatedCount)
				_dataChangedStartIndex = _calculatedCount;
		}

		int CalculateInternal(int startIndex)
		{
			// The count is read once, so bars added during the pass wait for the next call.
			var limitCount = ChartSource.Count;
			_isCalculating = true;

			try
			{
				for (var index = startIndex; index < limitCount; ++index)
				{
					// The source's limit is set to index + 1 for each bar, and the finally block
					// restores it to the captured count even if the indicator throws.
					ChartSource.LimitCount(index + 1);
					// IsLastBar is true only for the final index of this pass.
					Indicator.IsLastBar = index == limitCount - 1;
					Indicator.CalculateInternal(index);
				}

				return limitCount;
			}
			finally
			{
				ChartSource.ResetLimitCount(limitCount);
				_isCalculating = false;
			}
		}

		void OnSymbolsObserverQuotesUpdated(string symbolName)
		{
			// Math.Max keeps the index at 0 when the chart has no bars.
			UpdateChangedStartIndex(Math.Max(ChartSource.Count - 1, 0));
		}

		void OnChartSourceDataChanged(ISmallIndicatorSeriesBase series, int changeStartIndex)
		{
			UpdateChangedStartIndex(changeStartIndex);
		}

		void UpdateChangedStartIndex(int changeStartIndex)
		{
			if (changeStartIndex < _dataChangedStartIndex)
				_dataChangedStartIndex = changeStartIndex;
		}

		/// <summary>
		/// Sets the symbol and timeframe from the chart source and the services from the context,
		/// and only then binds the output series.
		/// </summary>
		dorlaTor.API.Indicator CreateIndicatorInternal(
			Type clrIndicatorType,
			Dictionary<string, object> parameterValues,
			AlgoContext algoContext,
			IAlgoActivator algoActivator,
			bool isRootIndicator)
		{
			var indicator = algoActivator.CreateIndicator(clrIndicatorType, parameterValues);

			indicator.SymbolName = ChartSource.SymbolName;
			indicator.TimeFrame = ChartSource.TimeFrame;
			indicator.LogService = algoContext.Log;
			indicator.Indicators = new SmallIndicatorAccessor(ChartSource, algoContext);
			indicator.Server = algoContext.Server;
			indicator.IsBacktesting = algoContext.IsBacktesting;
			indicator.TimeZone = algoContext.TimeZone;
			indicator.AccountProvider = algoContext.AccountProvider;
			indicator.PositionsProvider = algoContext.PositionsProvider;
			indicator.PendingOrdersProvider = algoContext.PendingOrdersProvider;
			indicator.HistoryController = algoContext.HistoryController;
			indicator.SmallScriptsController = algoContext.SmallScriptsController;
			indicator.SetTimer(algoContext.Timer);
			// A root indicator gets the context's chart provider directly, while a nested one gets
			// it through a wrapper.
			indicator.ChartProvider = isRootIndicator ? algoContext.ChartProvider : new SmallInnerIndicatorChartProviderWrapper(algoContext.ChartProvider);
			indicator.SymbolsProvider = algoContext.SymbolsProvider;
			indicator.WatchlistProvider = algoContext.WatchlistProvider;
			indicator.MarketDataProvider = algoContext.MarketDataProvider;
			indicator.ApplicationController = algoContext.SmallApplicationController;
			indicator.MainThreadDispatcher = algoContext.MainThreadDispatcher;
			indicator.RunningMode = algoContext.RunningMode;

			InitializeOutgoingIndicatorSeries(indicator, clrIndicatorType, algoContext, algoActivator, isRootIndicator);

			return indicator;
		}

		void InitializeOutgoingIndicatorSeries(
			dorlaTor.API.Indicator indicator,
			Type clrIndicatorType,
			AlgoContext algoContext,
			IAlgoActivator algoActivator,
			bool isRootIndicator)
		{
			var runtimeProperties = clrIndicatorType.GetRuntimeProperties();

			foreach (var property in runtimeProperties)
			{
				if (property?.PropertyType != typeof(IndicatorDataSeries))
					continue;

				// Only IndicatorDataSeries properties with an Output attribute declared on them
				// get a series, and SingleOrDefault throws if more than one is present.
				if (!(property.GetCustomAttributes(typeof(OutputAttribute), false).SingleOrDefault() is OutputAttribute output))
					continue;

				// A root wrapper registers a series under the output's Name, and a nested one gets
				// an internal series. The returned short name is then assigned to the property
				// through the activator.
				var outputSeriesShortName = isRootIndicator
					? algoContext.MarketDataProvider.CreateOutgoingIndicatorSeries(output.Name, this)
					: algoContext.MarketDataProvider.CreateInternalOutgoingIndicatorSeries(this);

				algoActivator.SetProperty(indicator, property.Name, outputSeriesShortName);
			}
		}

		public void Dispose()
		{
			ChartSource.DataChanged -= UpdateChangedStartIndex;

			foreach (var series in _incomingIndicatorSeries)
				series.Changed -= OnChartSourceDataChanged;

			_algoContext.SymbolsObserver.QuotesUpdated -= OnSymbolsObserverQuotesUpdated;
		}
	}
}

/*
 * Read-only UI-thread view of chart price data: bid, ask, open, high, low, close, tick volume and
 * real-quote flags as series, plus a record count, a history-loaded flag and events that signal
 * changes.
 */
using Common.Domain.DataSeries;
using Core.Framework.Extension.CodeQuality;
using System;

namespace Mobile.AlgoModel.DataManager
{
	[MeasurementsObjectComplexityType1Level2]
	public interface IUIThreadReadOnlyDataManager : IDateTimeKeysContainer
	{
		IReadOnlyDataSeries<double> Bid { get; }
		IReadOnlyDataSeries<double> Ask { get; }
		IReadOnlyDataSeries<double> Open { get; }
		IReadOnlyDataSeries<double> High { get; }
		IReadOnlyDataSeries<double> Low { get; }
		IReadOnlyDataSeries<double> Close { get; }
		IReadOnlyDataSeries<double> TickVolume { get; }
		IReadOnlyDataSeries<bool> IsRealBid { get; }
		IReadOnlyDataSeries<bool> IsRealAsk { get; }
		int RecordCount { get; }
		bool IsHistoryLoaded { get; }
		event Action IsHistoryLoadedChanged;
		/// <summary>
		/// IUIThreadDataManager declares a Raise method for each of these four events.
		/// </summary>
		event Action RecordCountChanged;
		event Action BeforeHistoricalDataChanged;
		event Action AllDataSeriesChanged;
		event Action DataChanged;
	}
}

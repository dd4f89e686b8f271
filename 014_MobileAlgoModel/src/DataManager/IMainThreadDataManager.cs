/*
 * Holds a chart's price series on the main thread: bid/ask ticks with real-price flags, OHLC bars
 * with tick volume, and their shared record count. Data arrives as historical arrays or as single
 * live records. Events announce bars, history loading, record-count, data and period changes.
 */
using System;
using Common.Domain.DataSeries;
using Common.Domain.TrendBars;

namespace Mobile.AlgoModel.DataManager
{
	public interface IMainThreadDataManager : IDateTimeKeysContainer
	{
		NumericDataSeries Bid { get; }
		NumericDataSeries Open { get; }
		NumericDataSeries High { get; }
		NumericDataSeries Low { get; }
		NumericDataSeries Close { get; }
		NumericDataSeries TickVolume { get; }
		NumericDataSeries Ask { get; }
		BooleanDataSeries IsRealBid { get; }
		BooleanDataSeries IsRealAsk { get; }

		int RecordCount { get; }
		/// <summary>
		/// The chart data source checks this before paging older history and before a full reload.
		/// </summary>
		bool IsHistoryLoaded { get; }

		NumericDataSeries GetSeriesByFullName(string name);

		event Action Bar;
		event Action<IMainThreadDataManager> HistoryLoaded;
		event Action BeforeHistoricalDataChanged;
		event Action RecordCountChanged;
		event Action<IMainThreadDataManager> LiveTrendBarReceived;

		/// <summary>
		/// The chart data source calls this before each new symbol or period, and when a token
		/// restarts before its first load.
		/// </summary>
		void ClearData();
		event Action DataChanged;

		void AddLiveBidAskTick(DateTimeKey dateTime, double bid, bool isRealBid, double ask, bool isRealAsk);
		void AddLiveTrendBar(DateTimeKey dateTime, double open, double high, double low, double close, long tickVolume);

		void InsertHistoricalBidAskTrendBars(DateTimeKey[] dateArray, double[] bidArray, bool[] bidRealArray, double[] askArray, bool[] askRealArray);
		void AddHistoricalTrendBars(DateTimeKey[] dateArray, double[] openArray, double[] highArray, double[] lowArray, double[] closeArray,
			double[] tickVolumeArray);


		event Action AllDataSeriesChanged;
		/// <summary>
		/// Called by the chart data source after a full history copy, which marks the manager
		/// history-loaded.
		/// </summary>
		void RaiseHistoryLoaded();
		event Action IsHistoryLoadedChanged;

		event Action ChartFramePeriodChanged;
	}
}

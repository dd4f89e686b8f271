/*
 * Stores a chart's bars on the main thread as parallel series: open time, open, high, low, close,
 * ask, tick volume and real-bid/real-ask flags. The series stay index-aligned, so position i in
 * every series describes the same bar. Live ticks and bars either overwrite the bar with the same
 * open time or insert a new one at the sorted position found by binary search. Historical batches
 * use silent inserts and then announce whole-series changes once. Historical loads and clears
 * raise BeforeHistoricalDataChanged first, and listeners then receive DataChanged,
 * AllDataSeriesChanged and RecordCountChanged.
 */
using Common.Domain.AlgoModel.DataManager;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Common.Domain.Extensions;
using Common.Domain.TestInstrumentation;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.AlgoModel.DataManager
{
	public class MainThreadDataManager : MemoryTrackingObject, IMainThreadDataManager, IDateTimeKeysContainer
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger ("MainThreadDataManager");

		/// <summary>
		/// Lookup table for GetSeriesByFullName. It holds High, Low, Close, Open, Ask and
		/// TickVolume, but not OpenTime or the two boolean flag series.
		/// </summary>
		private readonly List<NumericDataSeries> _numericSeriesList = new List<NumericDataSeries> ();
		/// <summary>
		/// Splits an incoming historical date array against the stored OpenTime into three parts:
		/// dates before the stored bars, dates after them, and dates already present.
		/// </summary>
		private readonly TimesSplitService _timesSplitService = new TimesSplitService ();

		private ChartFramePeriod _chartFramePeriod;
		/// <summary>
		/// Backing flag for IsHistoryLoaded. Only the private setter changes it, so
		/// IsHistoryLoadedChanged fires once per actual change.
		/// </summary>
		private bool _isHistoryLoaded;

		public MainThreadDataManager ()
		{
			OpenTime = new TimeSeries (ThreadKind.Main);
			// Each series gets a constructor identifier and a separate Name. GetSeriesByFullName
			// matches only on Name, so "High" finds this series.
			var high = new NumericDataSeries ("HighF609D765-8A08-43F3-81FE-0C6BD5FA95EF", ThreadKind.Main) { Name = "High" };
			High = high;
			var open = new NumericDataSeries ("OpenF2D7E41F-4DE3-4CFE-B6EC-74E8C7E6D5A5", ThreadKind.Main) { Name = "Open" };
			Open = open;
			var close = new NumericDataSeries ("CloseB65C52E1-F7C0-4E62-9C94-5BA8E8F0FCEF", ThreadKind.Main) { Name = "Close" };
			Close = close;
			var low = new NumericDataSeries ("LowBC5961DF-2634-4040-BB9A-AD0067205984", ThreadKind.Main) { Name = "Low" };
			Low = low;
			var tickVolume = new NumericDataSeries ("Tick VolumeE710B654-8E28-42ED-95B9-98B04388D934", ThreadKind.Main) { Name = "Tick Volume" };
			TickVolume = tickVolume;

			var ask = new NumericDataSeries ("Ask5FF1CD15-1E0D-4714-9021-B37260989919", ThreadKind.Main) { Name = "Ask" };
			Ask = ask;
			var isRealBid = new BooleanDataSeries ("IsRealBid95F45B0A-AF1C-4E82-AD0A-BDF640064DD4", ThreadKind.Main) { Name = "IsRealBid" };
			IsRealBid = isRealBid;
			var isRealAsk = new BooleanDataSeries ("IsRealAsk0C48706E-790A-441F-8473-7CEC86FBD563", ThreadKind.Main) { Name = "IsRealAsk" };
			IsRealAsk = isRealAsk;

            _numericSeriesList.AddRange (new [] { High, Low, Close, Open, Ask, TickVolume });
		}

		public event Action Bar;
		public event Action RecordCountChanged;
		public event Action<IMainThreadDataManager> LiveTrendBarReceived;
		public event Action<IMainThreadDataManager> HistoryLoaded;
		public event Action DataChanged;
		public event Action AllDataSeriesChanged;
		public event Action BeforeHistoricalDataChanged;
		public event Action IsHistoryLoadedChanged;
		public event Action ChartFramePeriodChanged;

		public void AddLiveBidAskTick (DateTimeKey dateTime, double bid, bool isRealBid, double ask, bool isRealAsk)
		{
			// Reads the last stored open time, so a bar must already be loaded. A tick older than
			// the newest bar is dropped without any event.
			var lastOpenTime = OpenTime [RecordCount - 1];
			if (dateTime < lastOpenTime) {
				return;
			}

			// The count is captured before the write so that RecordCountChanged fires only when
			// the tick created a bar rather than overwriting one.
			var count = RecordCount;
			InsertOrUpdateBidAskTick (dateTime, bid, isRealBid, ask, isRealAsk, InsertBidAskTick);
			LiveTrendBarReceived.Raise (this);
			DataChanged.Raise ();
			// Bar is raised for every accepted tick, whereas AddLiveTrendBar raises it only when a
			// new bar opens.
			RaiseBar ();
			if (RecordCount != count) {
				RecordCountChanged.Raise ();
			}
		}

		public TimeSeries OpenTime { get; }

		public NumericDataSeries Open { get; }

		public NumericDataSeries High { get; }

		public NumericDataSeries Low { get; }

		public NumericDataSeries Close { get; }

		public NumericDataSeries TickVolume { get; }

		public NumericDataSeries Ask { get; }

		public BooleanDataSeries IsRealBid { get; }

		public BooleanDataSeries IsRealAsk { get; }

		public int RecordCount => OpenTime.Count;

		public bool IsHistoryLoaded
		{
			get
			{
				ThreadAssert.IsMain ();
				return _isHistoryLoaded;
			}

			private set
			{
				if (_isHistoryLoaded == value) {
					return;
				}
				_isHistoryLoaded = value;
				IsHistoryLoadedChanged.Raise ();
			}
		}

		public ChartFramePeriod ChartFramePeriod
		{
			get
			{
				ThreadAssert.IsMain ();
				return _chartFramePeriod;
			}
			set
			{
				ThreadAssert.IsMain ();
				// Equal periods are ignored only when a period is already set. While the field is
				// null, any assignment raises ChartFramePeriodChanged.
				if (_chartFramePeriod != null && _chartFramePeriod.Equals (value)) {
					return;
				}
				_chartFramePeriod = value;
				ChartFramePeriodChanged.Raise ();
			}
		}

		public void ClearData ()
		{
			ThreadAssert.IsMain ();
			// The history flag is reset and BeforeHistoricalDataChanged is raised before any
			// series is emptied, so listeners see the old data one last time.
			IsHistoryLoaded = false;
			RaisePreviewHistoricalDataChanged ();
			OpenTime.ClearData ();
			IsRealBid.ClearData ();
			IsRealAsk.ClearData ();
			High.ClearData ();
			Low.ClearData ();
			Close.ClearData ();
			Open.ClearData ();
			Ask.ClearData ();
			TickVolume.ClearData ();
			DataChanged.Raise ();
			AllDataSeriesChanged.Raise ();
			RecordCountChanged.Raise ();
		}

		public void AddLiveTrendBar (DateTimeKey dateTime, double open, double high, double low, double close,
			long tickVolume)
		{
			var lastOpenTime = OpenTime [RecordCount - 1];
			if (dateTime < lastOpenTime) {
				return;
			}

			var count = RecordCount;
			// This must run before the insert, because afterwards the last open time would already
			// equal dateTime. Example: with the last bar at 10:00, an incoming 10:01 bar with
			// tickVolume 1 gives true and Bar fires; 10:01 again with tickVolume 4 gives false.
			var isNewTrendBar = IsNewTrendBar (dateTime, lastOpenTime, tickVolume);
			InsertOrUpdateTrendBar (dateTime, open, high, low, close, tickVolume, InsertTrendBar);
			LiveTrendBarReceived.Raise (this);
			DataChanged.Raise ();
			if (isNewTrendBar) {
				RaiseBar ();
			}
			if (RecordCount != count) {
				RecordCountChanged.Raise ();
			}
		}

		public void AddHistoricalTrendBars (DateTimeKey[] dateArray, double[] openArray, double[] highArray,
			double[] lowArray,
			double[] closeArray, double[] tickVolumeArray)
		{
			if (dateArray.Length == 0) {
				return;
			}

			RaisePreviewHistoricalDataChanged ();

			// The returned segments are views over dateArray, and their offsets also index the
			// parallel price arrays.
			var segments = _timesSplitService.SplitToSegments (dateArray, OpenTime);

			// Dates older than every stored bar go in as one block at index 0, keeping their order
			// within the segment.
			if (segments.InsertBefore.Count > 0) {
				SilentlyInsertTrendBarRange (
					indexToInsert: 0,
					dateTime: segments.InsertBefore.SegmentAsEnumerable (),
					open: TakeSegment (openArray, segments.InsertBefore),
					high: TakeSegment (highArray, segments.InsertBefore),
					low: TakeSegment (lowArray, segments.InsertBefore),
					close: TakeSegment (closeArray, segments.InsertBefore),
					tickVolume: TakeSegment (tickVolumeArray, segments.InsertBefore));
			}

			if (segments.AddAfter.Count > 0) {
				// Dates newer than every stored bar are appended at the end as one block.
				SilentlyAddTrendBarRange (
					dateTime: segments.AddAfter.SegmentAsEnumerable (),
					open: TakeSegment (openArray, segments.AddAfter),
					high: TakeSegment (highArray, segments.AddAfter),
					low: TakeSegment (lowArray, segments.AddAfter),
					close: TakeSegment (closeArray, segments.AddAfter),
					tickVolume: TakeSegment (tickVolumeArray, segments.AddAfter));
			}

			if (segments.Update.Count > 0) {
				// Each date is looked up again by time. It replaces the stored bar only when its
				// tick volume is larger, and it is inserted if missing.
				for (var i = segments.Update.Offset; i < segments.Update.Offset + segments.Update.Count; ++i) {
					UpdateTrendBar (dateArray [i], openArray [i], highArray [i], lowArray [i], closeArray [i],
						tickVolumeArray [i]);
				}
			}

			// The silent inserts raised no per-series events, so each series is told once that all
			// its values changed.
			High.RaiseAllValuesChanged ();
			Low.RaiseAllValuesChanged ();
			Close.RaiseAllValuesChanged ();
			Open.RaiseAllValuesChanged ();
			Ask.RaiseAllValuesChanged ();
			TickVolume.RaiseAllValuesChanged ();
			OpenTime.RaiseAllValuesChanged ();

			AllDataSeriesChanged.Raise ();
			DataChanged.Raise ();
			RecordCountChanged.Raise ();
		}

		public void InsertHistoricalBidAskTrendBars (DateTimeKey[] dateArray, double[] bidArray, bool[] bidRealArray,
			double[] askArray, bool[] askRealArray)
		{
			// Bid-ask history uses the bid for all four price series and stores a tick volume of 1
			// per bar.
			RaisePreviewHistoricalDataChanged ();

			SilentlyInsertBidAskTrendBars (dateArray, bidArray, bidRealArray, askArray, askRealArray);

			High.RaiseAllValuesChanged ();
			Low.RaiseAllValuesChanged ();
			Close.RaiseAllValuesChanged ();
			Open.RaiseAllValuesChanged ();
			Ask.RaiseAllValuesChanged ();
			TickVolume.RaiseAllValuesChanged ();
			OpenTime.RaiseAllValuesChanged ();
			IsRealAsk.RaiseAllValuesChanged ();
			IsRealBid.RaiseAllValuesChanged ();

			AllDataSeriesChanged.Raise ();
			DataChanged.Raise ();
		}

		public void RaiseHistoryLoaded ()
		{
			IsHistoryLoaded = true;
			HistoryLoaded.Raise (this);
		}

		/// <summary>
		/// Bid is the same series object as Open, not a copy.
		/// </summary>
		public NumericDataSeries Bid => Open;

		public NumericDataSeries GetSeriesByFullName (string name)
		{
			// Returns null when no series in the list has this Name.
			return _numericSeriesList.FirstOrDefault (series => series.Name == name);
		}

		private static bool IsNewTrendBar (DateTimeKey openTime, DateTimeKey lastOpenTime, long tickVolume)
		{
			// A bar counts as new only when it carries its first tick and its open time differs
			// from the newest stored one.
			return tickVolume == 1 && openTime != lastOpenTime;
		}

		private void UpdateTrendBar (DateTimeKey openTime, double open, double high, double low, double close, double tickVolume)
		{
			// Historical updates reuse the insert-or-update path with silent inserts, so a date
			// missing from OpenTime gets inserted rather than skipped.
			InsertHistoricalTrendBarInternal (openTime, open, high, low, close, tickVolume);
		}

		private void InsertBidAskTick (int indexToInsert, DateTimeKey dateTime, double bid, bool isRealBid, double ask,
			bool isRealAsk)
		{
			// A tick starts a fresh bar: the bid fills all four prices, ask and flags are stored
			// as given, and tick volume starts at 1.
			InsertOrAddItem (OpenTime, indexToInsert, dateTime);
			InsertOrAddItem (High, indexToInsert, bid);
			InsertOrAddItem (Low, indexToInsert, bid);
			InsertOrAddItem (Open, indexToInsert, bid);
			InsertOrAddItem (Close, indexToInsert, bid);
			InsertOrAddItem (Ask, indexToInsert, ask);
			InsertOrAddItem (IsRealBid, indexToInsert, isRealBid);
			InsertOrAddItem (IsRealAsk, indexToInsert, isRealAsk);
			InsertOrAddItem (TickVolume, indexToInsert, 1d);
		}

		private void InsertOrUpdateBidAskTick (DateTimeKey dateTime, double bid, bool isBidReal, double ask, bool isAskReal,
			Action<int, DateTimeKey, double, bool, double, bool> insertAction)
		{
			// An existing bar at exactly this time gets the bid written into all four price
			// series. No high/low range is accumulated here.
			var index = OpenTime.IndexOf (dateTime);
			if (index > -1) {
				try {
					High [index] = bid;
					Open [index] = bid;
					Close [index] = bid;
					Low [index] = bid;

					Ask [index] = ask;
					IsRealBid [index] = isBidReal;
					IsRealAsk [index] = isAskReal;
				} catch (Exception) {
					_logger.Info ("Exception in InsertOrUpdateBidAskTick. " + "Aks.Count={0}, " +
					              "OpenTime.Count={1}, " + "IsRealBid.Count={2}, " + "IsRealAsk.Count={3}\n" + "TimeFrame={4}",
						Ask.Count, OpenTime.Count, IsRealBid.Count, IsRealAsk.Count, ChartFramePeriod);
					throw;
				}
			} else {
				var indexToInsert = FindIndexToInsert (OpenTime, dateTime);
				insertAction.Invoke (indexToInsert, dateTime, bid, isBidReal, ask, isAskReal);
			}
		}

		private void InsertTrendBar (int indexToInsert, DateTimeKey dateTime, double open, double high, double low,
			double close, double tickVolume)
		{
			InsertOrAddItem (OpenTime, indexToInsert, dateTime);
			InsertOrAddItem (High, indexToInsert, high);
			InsertOrAddItem (Low, indexToInsert, low);
			InsertOrAddItem (Open, indexToInsert, open);
			InsertOrAddItem (Close, indexToInsert, close);
			// Bars built from trend-bar data are flagged as real bid and not real ask.
			InsertOrAddItem (IsRealBid, indexToInsert, true);
			InsertOrAddItem (IsRealAsk, indexToInsert, false);
			InsertOrAddItem (TickVolume, indexToInsert, tickVolume);
		}

		private static void InsertOrAddItem<T> (WritableDataSeries<T> collection, int indexToInsert, T value)
			where T : struct
		{
			// Appends only when the index lies beyond the end; an index equal to Count is still
			// passed to Insert.
			if (collection.Count < indexToInsert) {
				collection.AddRange (new[] { value });
			} else {
				collection.Insert (indexToInsert, value);
			}
		}

		private void RaisePreviewHistoricalDataChanged ()
		{
			BeforeHistoricalDataChanged.Raise ();
		}

		private void SilentlyInsertTrendBar (int indexToInsert, DateTimeKey dateTime, double open, double high,
			double low, double close, double tickVolume)
		{
			// Price and time series are inserted without per-item events, but the flag series use
			// the ordinary Insert.
			OpenTime.SilentInsert (indexToInsert, dateTime);
			High.SilentInsert (indexToInsert, high);
			Low.SilentInsert (indexToInsert, low);
			Open.SilentInsert (indexToInsert, open);
			Close.SilentInsert (indexToInsert, close);
			IsRealBid.Insert (indexToInsert, true);
			IsRealAsk.Insert (indexToInsert, false);
			TickVolume.SilentInsert (indexToInsert, tickVolume);
		}

		private void SilentlyInsertTrendBarRange (int indexToInsert, IEnumerable<DateTimeKey> dateTime,
			IEnumerable<double> open, IEnumerable<double> high, IEnumerable<double> low, IEnumerable<double> close,
			IEnumerable<double> tickVolume)
		{
			OpenTime.SilentInsertRange (indexToInsert, dateTime);
			High.SilentInsertRange (indexToInsert, high);
			Low.SilentInsertRange (indexToInsert, low);
			Open.SilentInsertRange (indexToInsert, open);
			Close.SilentInsertRange (indexToInsert, close);
			// Each flag series gets an array whose length equals the number of dates, so it stays
			// aligned with the inserted range.
			IsRealBid.SilentInsertRange (indexToInsert, Enumerable.Repeat (true, dateTime.Count ()).ToArray ());
			IsRealAsk.SilentInsertRange (indexToInsert, Enumerable.Repeat (false, dateTime.Count ()).ToArray ());
			TickVolume.SilentInsertRange (indexToInsert, tickVolume);
		}

		private void SilentlyAddTrendBarRange (IEnumerable<DateTimeKey> dateTime, IEnumerable<double> open,
			IEnumerable<double> high, IEnumerable<double> low, IEnumerable<double> close, IEnumerable<double> tickVolume)
		{
			OpenTime.SilentAddRange (dateTime);
			High.SilentAddRange (high);
			Low.SilentAddRange (low);
			Open.SilentAddRange (open);
			Close.SilentAddRange (close);
			IsRealBid.AddRange (Enumerable.Repeat (true, dateTime.Count ()).ToArray ());
			IsRealAsk.AddRange (Enumerable.Repeat (false, dateTime.Count ()).ToArray ());
			TickVolume.SilentAddRange (tickVolume);
		}

		private static IEnumerable<double> TakeSegment (double[] array, ArraySegment<DateTimeKey> segment)
		{
			// Slices a price array with the same offset and count as the date segment, keeping
			// date i paired with price i. For example, offset 3 and count 2 take array[3] and
			// array[4].
			return new ArraySegment<double> (
					array: array,
					offset: segment.Offset,
					count: segment.Count)
				.SegmentAsEnumerable ();
		}

		private void SilentlyInsertBidAskTrendBars (ICollection<DateTimeKey> dateTimes, double[] bids,
			IEnumerable<bool> isRealBids, IEnumerable<double> asks, IEnumerable<bool> isRealAsks)
		{
			// These overloads take no index, unlike the flag series below, which are inserted
			// explicitly at position 0.
			OpenTime.SilentInsertRange (dateTimes);
			High.SilentInsertRange (bids);
			Low.SilentInsertRange (bids);
			Open.SilentInsertRange (bids);
			Close.SilentInsertRange (bids);

			Ask.SilentInsertRange (asks);
			IsRealBid.SilentInsertRange (0, isRealBids);
			IsRealAsk.SilentInsertRange (0, isRealAsks);
			// Each bid-ask history bar counts as one tick.
			TickVolume.SilentInsertRange (Enumerable.Repeat (1.0, dateTimes.Count).ToArray ());
		}

		private void InsertHistoricalTrendBarInternal (DateTimeKey dateTime, double open, double high, double low,
			double close, double tickVolume)
		{
			// An empty store takes the first bar at index 0 directly, skipping the lookup.
			if (OpenTime.Count == 0) {
				SilentlyInsertTrendBar (OpenTime.Count, dateTime, open, high, low, close, tickVolume);
				return;
			}

			InsertOrUpdateTrendBar (dateTime, open, high, low, close, tickVolume, SilentlyInsertTrendBar);
		}

		private void InsertOrUpdateTrendBar (DateTimeKey dateTime, double open, double high, double low, double close,
			double tickVolume, Action<int, DateTimeKey, double, double, double, double, double> insertAction)
		{
			var index = OpenTime.IndexOf (dateTime);
			if (index > -1) {
				// Later data wins only with more ticks. For example, a stored volume of 5 is
				// replaced by an incoming 7, but an incoming 3 changes nothing.
				if (tickVolume > TickVolume [index]) {
					High [index] = high;
					Open [index] = open;
					Close [index] = close;
					Low [index] = low;

					IsRealBid [index] = true;
					IsRealAsk [index] = false;
					TickVolume [index] = tickVolume;
				}
			} else {
				var indexToInsert = FindIndexToInsert (OpenTime, dateTime);
				insertAction.Invoke (indexToInsert, dateTime, open, high, low, close, tickVolume);
			}
		}

		private static int FindIndexToInsert (TimeSeries openTime, DateTimeKey dateTime)
		{
			// A negative result is treated as the bitwise complement of the insertion point. For
			// example, with times 1, 3, 5, searching 4 yields ~2, and ~(~2) gives index 2, before
			// 5.
			var index = openTime.BinarySearch (dateTime);
			if (index < 0) {
				return ~index;
			}
			return index;
		}

		private void RaiseBar ()
		{
			// This is the single place where the Bar event is raised, and it is used by both live
			// paths.
			Bar.Raise ();
		}
	}
}

/*
 * Stores ticks column by column in five parallel lists: open time, bid, ask, and two flags that
 * tell whether each price was actually quoted. Every mutator changes all five lists together so
 * that a single index refers to one tick. Instances become read-only when built from arrays,
 * through Freeze, or as Empty, and then AddRange, InsertRange and Clear throw. Lookups by time use
 * binary search, so open times must stay in ascending order; TryAdd keeps this for appends.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Extensions;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Core.Framework.Extension.Time;

namespace Common.Domain.ChartSource
{
	[Serializable]
	public class TicksSourceData : IChartSourceData
	{
		/// <summary>
		/// Shared frozen instance with no ticks; AddRange, InsertRange and Clear on it throw.
		/// </summary>
		public static readonly TicksSourceData Empty = new TicksSourceData(0, true);

		private readonly List<double> _ask;
		private readonly List<double> _bid;
		private readonly List<bool> _isRealAsk;
		private readonly List<bool> _isRealBid;
		private readonly List<DateTimeKey> _openTime;
		private bool _isReadOnly;

		private TicksSourceData(
			int capacity,
			bool isReadOnly)
		{
			_isReadOnly = isReadOnly;

			_openTime = new List<DateTimeKey>(capacity);
			_bid = new List<double>(capacity);
			_ask = new List<double>(capacity);
			_isRealBid = new List<bool>(capacity);
			_isRealAsk = new List<bool>(capacity);
		}

		public TicksSourceData(
			int capacity)
			: this(
				capacity,
				false)
		{
		}

		/// <summary>
		/// The five arrays must have the same length to keep the columns aligned. The result is
		/// frozen.
		/// </summary>
		public TicksSourceData(
			[NotNull] DateTimeKey[] openTime,
			[NotNull] double[] bid,
			[NotNull] double[] ask,
			[NotNull] bool[] isRealBid,
			[NotNull] bool[] isRealAsk)
			: this(openTime.Length, true)
		{
			_openTime.AddRange(openTime);
			_bid.AddRange(bid);
			_ask.AddRange(ask);
			_isRealBid.AddRange(isRealBid);
			_isRealAsk.AddRange(isRealAsk);
		}

		public void Clear()
		{
			if (_isReadOnly)
			{
				throw new InvalidOperationException();
			}

			_openTime.Clear();
			_bid.Clear();
			_ask.Clear();
			_isRealBid.Clear();
			_isRealAsk.Clear();

			// Clearing alone keeps the allocated capacity; trimming also releases it.
			_openTime.TrimExcess();
			_bid.TrimExcess();
			_ask.TrimExcess();
			_isRealBid.TrimExcess();
			_isRealAsk.TrimExcess();
		}

		/// <summary>
		/// The cast throws InvalidCastException when the other data is not a TicksSourceData.
		/// </summary>
		int IChartSourceData.AddRange(IChartSourceData anotherData)
		{
			return AddRange((TicksSourceData)anotherData);
		}

		int IChartSourceData.InsertRange(IChartSourceData anotherData)
		{
			return InsertRange((TicksSourceData)anotherData);
		}

		/// <summary>
		/// Fills a writable copy sized to Count, then freezes it, so the clone cannot be changed
		/// through the range methods.
		/// </summary>
		public IChartSourceData Clone()
		{
			var data = new TicksSourceData(Count);
			data.AddRange(this);
			data.Freeze();

			return data;
		}

		IChartSourceData IChartSourceData.GetRange(int index, int count)
		{
			return GetRange(index, count);
		}

		public TicksSourceData GetRange(int index, int count)
		{
			// Only the upper end is checked here. For example, with Count 10, index 8 and count 3
			// throws. The returned slice is frozen.
			if (index + count > Count)
			{
				throw new InvalidOperationException();
			}

			return new TicksSourceData(
				_openTime.GetArray(index, count),
				_bid.GetArray(index, count),
				_ask.GetArray(index, count),
				_isRealBid.GetArray(index, count),
				_isRealAsk.GetArray(index, count));
		}

		public DateTimeKey GetOpenTimeByIndex(int index)
		{
			if (index < 0 || index >= Count)
			{
				throw new InvalidOperationException();
			}

			return _openTime[index];
		}

		/// <summary>
		/// A missed search returns the bitwise complement of the insertion point. With estimate
		/// set, ~index - 1 picks the last earlier tick. For example, with times [10, 20, 30],
		/// searching 25 gives ~2 and then index 1 (20). Searching 5 gives -1, meaning no earlier
		/// tick. Without estimate, any miss returns -1.
		/// </summary>
		public int GetIndexByOpenTime(DateTimeKey openTime, bool estimate)
		{
			var index = _openTime.BinarySearch(openTime);
			if (index < 0 & estimate)
			{
				index = ~index - 1;
			}

			if (index < 0)
			{
				return -1;
			}

			return index;
		}

		public IList<DateTimeKey> OpenTime => _openTime;

		public IList<double> Bid => _bid;

		public IList<double> Ask => _ask;

		public IList<bool> IsRealBid => _isRealBid;

		public IList<bool> IsRealAsk => _isRealAsk;

		public int Count => OpenTime.Count;

		/// <summary>
		/// Refuses an empty store, because a missing bid or ask is filled from the last tick. Also
		/// refuses times not strictly later than the last tick, which keeps the order. For example,
		/// if the last bid is 1.1 and the quote has no bid, 1.1 is stored and IsRealBid is false.
		/// </summary>
		public bool TryAdd(ChartQuote chartQuote)
		{
			if (Count == 0)
			{
				return false;
			}

			if (chartQuote.Time <= _openTime[Count - 1].DateTime)
			{
				return false;
			}

			Add(chartQuote.Time, chartQuote.Bid ?? _bid[Count - 1], chartQuote.Ask ?? _ask[Count - 1], chartQuote.Bid.HasValue, chartQuote.Ask.HasValue);

			return true;
		}

		/// <summary>
		/// Checks neither the read-only flag nor the time order; callers must append ascending
		/// times.
		/// </summary>
		public void Add(DateTime openTime, double bid, double ask, bool isRealBid, bool isRealAsk)
		{
			_openTime.Add(openTime.ToDateTimeWithZeroOffset());
			_bid.Add(bid);
			_ask.Add(ask);
			_isRealBid.Add(isRealBid);
			_isRealAsk.Add(isRealAsk);
		}

		public int AddRange([NotNull] TicksSourceData anotherData)
		{
			if (_isReadOnly)
			{
				throw new InvalidOperationException();
			}

			if (anotherData.Count == 0)
			{
				return 0;
			}

			_openTime.AddRange(anotherData.OpenTime);
			_bid.AddRange(anotherData.Bid);
			_ask.AddRange(anotherData.Ask);
			_isRealBid.AddRange(anotherData.IsRealBid);
			_isRealAsk.AddRange(anotherData.IsRealAsk);

			return anotherData.Count;
		}

		/// <summary>
		/// Prepends the other data, so all of its ticks must be earlier than this data's first tick
		/// to keep the order.
		/// </summary>
		public int InsertRange([NotNull] TicksSourceData anotherData)
		{
			if (_isReadOnly)
			{
				throw new InvalidOperationException();
			}

			if (anotherData.Count == 0)
			{
				return 0;
			}

			_openTime.InsertRange(0, anotherData.OpenTime);
			_bid.InsertRange(0, anotherData.Bid);
			_ask.InsertRange(0, anotherData.Ask);
			_isRealBid.InsertRange(0, anotherData.IsRealBid);
			_isRealAsk.InsertRange(0, anotherData.IsRealAsk);

			return anotherData.Count;
		}

		/// <summary>
		/// Cannot be undone; no member clears the flag.
		/// </summary>
		public void Freeze()
		{
			_isReadOnly = true;
		}
	}
}

/*
 * Holds trend bars as six parallel lists and lets chart code append newer bars, prepend older
 * ones, copy ranges out and look bars up by open time. Instances from the two writable
 * constructors can be changed by Add, AddRange, InsertRange and Clear until Freeze is called.
 * Empty, the array constructor, GetRange and Clone give read-only instances, on which each of
 * these methods throws InvalidOperationException. Lookup by open time uses binary search, so it
 * depends on the ascending order, which no mutator checks.
 */
using System;
using System.Collections.Generic;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Common.Domain.ChartSource
{
	/// <summary>
	/// Column store of trend bars: all six lists keep the same length and index, with open times
	/// ascending.
	/// </summary>
	[Serializable]
	public class TrendBarsSourceData : IChartSourceData
	{
		/// <summary>
		/// Created read-only, so the shared empty instance cannot be filled by any caller.
		/// </summary>
		public static readonly TrendBarsSourceData Empty = new TrendBarsSourceData(0, true);

		private readonly List<DateTimeKey> _openTime;
		private readonly List<double> _open;
		private readonly List<double> _high;
		private readonly List<double> _low;
		private readonly List<double> _close;
		private readonly List<double> _volume;
		/// <summary>
		/// Freeze only sets this to true and nothing resets it, so freezing cannot be undone.
		/// </summary>
		private bool _isReadOnly;

		private TrendBarsSourceData(int capacity, bool isReadOnly)
		{
			_isReadOnly = isReadOnly;

			_openTime = new List<DateTimeKey>(capacity);
			_open = new List<double>(capacity);
			_high = new List<double>(capacity);
			_low = new List<double>(capacity);
			_close = new List<double>(capacity);
			_volume = new List<double>(capacity);
		}

		public TrendBarsSourceData(int capacity)
			: this(capacity, false)
		{
		}

		/// <summary>
		/// The bars are copied in, in the given order; the instance stays writable.
		/// </summary>
		public TrendBarsSourceData([NotNull] TrendBar[] trendBars)
			: this(trendBars.Length, false)
		{
			foreach (var trendBar in trendBars)
			{
				Add(trendBar);
			}
		}

		public TrendBarsSourceData(
			[NotNull] DateTimeKey[] openTime,
			[NotNull] double[] open,
			[NotNull] double[] high,
			[NotNull] double[] low,
			[NotNull] double[] close,
			[NotNull] double[] volume)
			: this(openTime.Length, true)
		{
			_openTime.AddRange(openTime);
			_open.AddRange(open);
			_high.AddRange(high);
			_low.AddRange(low);
			_close.AddRange(close);
			_volume.AddRange(volume);
		}

		/// <summary>
		/// These return the live lists, not copies, and the read-only flag guards only this class's
		/// own methods.
		/// </summary>
		public IList<DateTimeKey> OpenTime => _openTime;

		public IList<double> Open => _open;

		public IList<double> High => _high;

		public IList<double> Low => _low;

		public IList<double> Close => _close;

		public IList<double> Volume => _volume;

		/// <summary>
		/// Taken from the open times alone, which relies on all six lists having the same length.
		/// </summary>
		public int Count => _openTime.Count;

		public void Clear()
		{
			ThrowIfReadOnly();

			_openTime.Clear();
			_open.Clear();
			_high.Clear();
			_low.Clear();
			_close.Clear();
			_volume.Clear();

			// After clearing, this drops each list's capacity to zero and releases the memory it
			// held.
			_openTime.TrimExcess();
			_open.TrimExcess();
			_high.TrimExcess();
			_low.TrimExcess();
			_close.TrimExcess();
			_volume.TrimExcess();
		}

		public void Add([NotNull] TrendBar trendBar)
		{
			Add(trendBar.OpenDateTime, trendBar.Open, trendBar.High, trendBar.Low, trendBar.Close, trendBar.TickVolume);
		}

		/// <summary>
		/// Does not check the time order. Not allowed once frozen.
		/// </summary>
		public void Add(DateTimeKey openTime, double open, double high, double low, double close, double volume)
		{
			ThrowIfReadOnly();

			_openTime.Add(openTime);
			_open.Add(open);
			_high.Add(high);
			_low.Add(low);
			_close.Add(close);
			_volume.Add(volume);
		}

		int IChartSourceData.AddRange(IChartSourceData anotherData)
		{
			// The cast throws InvalidCastException for any other kind of chart source data.
			return AddRange((TrendBarsSourceData)anotherData);
		}

		int IChartSourceData.InsertRange(IChartSourceData anotherData)
		{
			return InsertRange((TrendBarsSourceData)anotherData);
		}

		/// <summary>
		/// Appends the other data, which must be newer for the order to hold.
		/// </summary>
		public int AddRange([NotNull] TrendBarsSourceData anotherData)
		{
			ThrowIfReadOnly();

			// The read-only check comes first, so a frozen instance throws even when the other
			// data is empty.
			if (anotherData.Count == 0)
			{
				return 0;
			}

			_openTime.AddRange(anotherData.OpenTime);
			_open.AddRange(anotherData.Open);
			_high.AddRange(anotherData.High);
			_low.AddRange(anotherData.Low);
			_close.AddRange(anotherData.Close);
			_volume.AddRange(anotherData.Volume);

			return anotherData.Count;
		}

		public int InsertRange([NotNull] TrendBarsSourceData anotherData)
		{
			ThrowIfReadOnly();

			if (anotherData.Count == 0)
			{
				return 0;
			}

			// Index 0 puts the older bars in front: with times 10, 11 here and 8, 9 in the other
			// data the result is 8, 9, 10, 11, and 2 is returned.
			_openTime.InsertRange(0, anotherData.OpenTime);
			_open.InsertRange(0, anotherData.Open);
			_high.InsertRange(0, anotherData.High);
			_low.InsertRange(0, anotherData.Low);
			_close.InsertRange(0, anotherData.Close);
			_volume.InsertRange(0, anotherData.Volume);

			return anotherData.Count;
		}

		public IChartSourceData Clone()
		{
			// The clone is built writable so AddRange can fill it, then frozen, so it is read-only
			// even when this instance is not.
			var data = new TrendBarsSourceData(Count);
			data.AddRange(this);
			data.Freeze();

			return data;
		}

		IChartSourceData IChartSourceData.GetRange(int index, int count)
		{
			return GetRange(index, count);
		}

		public TrendBarsSourceData GetRange(int index, int count)
		{
			// Only the upper end is checked: with Count 5, index 3 and count 3 give 6 > 5 and
			// throw.
			if (index + count > Count)
			{
				throw new InvalidOperationException();
			}

			// Going through the array constructor makes the returned range read-only.
			return new TrendBarsSourceData(
				_openTime.GetArray(index, count),
				_open.GetArray(index, count),
				_high.GetArray(index, count),
				_low.GetArray(index, count),
				_close.GetArray(index, count),
				_volume.GetArray(index, count));
		}

		public DateTimeKey GetOpenTimeByIndex(int index)
		{
			if (index < 0 || index >= Count)
			{
				throw new InvalidOperationException();
			}

			return _openTime[index];
		}

		public int GetIndexByOpenTime(DateTimeKey openTime, bool estimate)
		{
			// On a miss BinarySearch returns the complement of the insertion point. With times 10,
			// 20, 30, searching 25 gives ~2, and the estimate ~~2 - 1 = 1 picks the bar opened at
			// 20. Searching 5 gives ~0, which becomes -1, and a miss without estimate also ends as
			// -1.
			var index = _openTime.BinarySearch(openTime);
			if (index < 0 && estimate)
			{
				index = ~index - 1;
			}

			return index < 0 ? -1 : index;
		}

		public void Freeze()
		{
			_isReadOnly = true;
		}

		private void ThrowIfReadOnly()
		{
			if (_isReadOnly)
			{
				throw new InvalidOperationException();
			}
		}
	}
}

/*
 * Looks up bar open times in the data manager's OpenTime series, which must be in ascending order;
 * every member casts it to WritableDataSeries<DateTimeKey>, so any other series type throws
 * InvalidCastException.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;
using Common.Domain.TrendBars;
using Common.Domain.TrendBars.ExtrapolationBars;

namespace Mobile.AlgoModel.DataManager
{
	public class DataManagerOpenTimeAdapter : IOpenTimeAdapter
	{
		private readonly IDateTimeKeysContainer _dataManager;

		public DataManagerOpenTimeAdapter(IDateTimeKeysContainer dataManager)
		{
			_dataManager = dataManager;
		}

		public int RecordCount => ((WritableDataSeries<DateTimeKey>) _dataManager.OpenTime).Data.Count;

		public int GetIndexByOpenTime(DateTime dateTime)
		{
			int location = ((WritableDataSeries<DateTimeKey>) _dataManager.OpenTime).Data.BinarySearch(new DateTimeKey(dateTime, default(decimal)));

			if (location < 0)
			{
				// BinarySearch returns a negative number when item is not found.
				location = ~location - 1;
			}

			return location;
		}

		public DateTime GetDateTimeByIndex(int index)
		{
			return ((WritableDataSeries<DateTimeKey>) _dataManager.OpenTime).Data[index].DateTime;
		}

		public ChartFramePeriod ChartFramePeriod => _dataManager.ChartFramePeriod;
	}
}

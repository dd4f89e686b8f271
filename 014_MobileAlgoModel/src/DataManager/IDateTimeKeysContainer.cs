/*
 * Exposes the open-time series used as record keys, plus a settable frame period.
 */
using Common.Domain.ChartFrames;
using Common.Domain.DataSeries;

namespace Mobile.AlgoModel.DataManager
{
	public interface IDateTimeKeysContainer
	{
		TimeSeries OpenTime { get; }
		ChartFramePeriod ChartFramePeriod { get; set; }
	}
}

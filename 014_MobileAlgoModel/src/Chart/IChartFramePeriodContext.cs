/*
 * A settable chart frame period with separate update notifications for the main and UI threads.
 */
using System;
using Common.Domain.ChartFrames;

namespace Mobile.AlgoModel.Chart
{
	public interface IChartFramePeriodContext
	{
		ChartFramePeriod ChartFramePeriod { get; set; }

		event Action UpdatedInMainThread;
		event Action UpdatedInUIThread;
	}
}

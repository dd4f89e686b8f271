/*
 * Declares the time-frame chart period: an internally constructed wrapper over TimeFrame that
 * reports the TimeFrame type.
 */
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
	public class TimeFramePeriod : ChartFramePeriodGeneric<TimeFrame>
	{
		internal TimeFramePeriod(TimeFrame timeFrame)
			: base(timeFrame)
		{
		}

		public override ChartFramePeriodType FramePeriodType
		{
			get { return ChartFramePeriodType.TimeFrame; }
		}
	}
}

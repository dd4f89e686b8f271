/*
 * Converts a chart frame period value into a ChartFramePeriod by picking the factory for its
 * period type and reading the matching nullable field.
 */
using System;
using Common.Domain.ChartFrames;
using Mobile.CrossDomain.ChartFrame;

namespace Mobile.CrossDomain.Extensions
{
	public static class ChartFramePeriodValueExtensions
	{
		public static ChartFramePeriod ToChartFramePeriod(this IChartFramePeriodValue value)
		{
			switch (value.ChartFramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:

					// Only the field for the selected type is read, and its .Value throws
					// InvalidOperationException when that field is null.
					return ChartFramePeriod.FromTimeFrame(value.TimeFrame.Value);

				case ChartFramePeriodType.TickFrame:

					return ChartFramePeriod.FromTickBarVolume(value.TickBarVolume.Value);

				case ChartFramePeriodType.RenkoFrame:

					return ChartFramePeriod.FromRenkoHeightValue(value.RenkoBarHeight.Value);

				case ChartFramePeriodType.RangeFrame:

					return ChartFramePeriod.FromRangeHeightValue(value.RangeBarHeight.Value);

				default:
					// Any other period type is rejected, with the value's string form as the
					// message.
					throw new ArgumentException(value.ToString());
			}
		}
	}
}

using System;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
	/// <summary>
	/// The To...Period methods throw for a mismatched frame type, while the ...OrNull methods
	/// return null for a mismatch or a null period.
	/// </summary>
	public static class ChartFramePeriodTransformationExtensions
	{
		// This method is needed in order to ensure some degree of backward compatibility. This is due to the fact
		// that the Service Bus and the RDataContracts (specifically their subsets: Snapshot.Core and Translations.Snapshot.Core)
		// still only use the time frame as the representation of the set of the chart frame period.
		public static TimeFramePeriod ToTimeFramePeriod(this ChartFramePeriod chartFramePeriod)
		{
			// The check uses the FramePeriodType tag, not the runtime type. Any other frame type
			// throws ArgumentException instead of returning null.
			if (chartFramePeriod.FramePeriodType == ChartFramePeriodType.TimeFrame)
				return (TimeFramePeriod)chartFramePeriod;

			throw new ArgumentException(
				string.Format("Trying to cast object with type {0} to time frame object",
				              chartFramePeriod.FramePeriodType));
		}

		// This method is needed in order to ensure some degree of backward compatibility. This is due to the fact
		// that the Service Bus and the RDataContracts (specifically their subsets: Snapshot.Core and Translations.Snapshot.Core)
		// still only use the tick bar volume as the representation of the set of the chart frame period.
		public static TickFramePeriod ToTickFramePeriod(this ChartFramePeriod chartFramePeriod)
		{
			if (chartFramePeriod.FramePeriodType == ChartFramePeriodType.TickFrame)
				return (TickFramePeriod)chartFramePeriod;

			throw new ArgumentException(
				string.Format("Trying to cast object with type {0} to tick frame object",
				              chartFramePeriod.FramePeriodType));
		}

		public static RenkoFramePeriod ToRenkoFramePeriod(this ChartFramePeriod chartFramePeriod)
		{
			if (chartFramePeriod.FramePeriodType == ChartFramePeriodType.RenkoFrame)
				return (RenkoFramePeriod)chartFramePeriod;

			throw new ArgumentException(
				string.Format("Trying to cast object with type {0} to renko frame object",
				              chartFramePeriod.FramePeriodType));
		}

		public static RangeFramePeriod ToRangeFramePeriod(this ChartFramePeriod chartFramePeriod)
		{
			if (chartFramePeriod.FramePeriodType == ChartFramePeriodType.RangeFrame)
				return (RangeFramePeriod)chartFramePeriod;

			throw new ArgumentException(
				string.Format("Trying to cast object with type {0} to range frame object",
							  chartFramePeriod.FramePeriodType));
		}

		/// <summary>
		/// The as-cast yields null both for other frame kinds and for a null receiver, so this
		/// never throws.
		/// </summary>
		public static TimeFrame? ToTimeFrameOrNull(this ChartFramePeriod chartFramePeriod)
		{
			return (chartFramePeriod as TimeFramePeriod)?.Value;
		}

		public static TickBarVolume? ToTickBarVolumeOrNull(this ChartFramePeriod chartFramePeriod)
		{
			return (chartFramePeriod as TickFramePeriod)?.Value;
		}

		/// <summary>
		/// Renko and Range both wrap an int, but a RangeFramePeriod passed here still gives null
		/// because the class differs.
		/// </summary>
		public static int? ToRenkoHeightOrNull(this ChartFramePeriod chartFramePeriod)
		{
			return (chartFramePeriod as RenkoFramePeriod)?.Value;
		}

		public static int? ToRangeHeightOrNull(this ChartFramePeriod chartFramePeriod)
		{
			return (chartFramePeriod as RangeFramePeriod)?.Value;
		}
	}
}

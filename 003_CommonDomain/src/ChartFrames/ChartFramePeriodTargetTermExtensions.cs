namespace Common.Domain.ChartFrames
{
	public static class ChartFramePeriodTargetTermExtensions
	{
		private const int MaxIntradayTimeFrameLengthInMinutes = 60;

		/// <summary>
		/// Time frames up to an hour, and the tick, renko and range frames, which follow price
		/// moves within a day, get intraday targets; longer time frames get short-term targets.
		/// </summary>
		public static TargetTerm ToTargetTerm(this ChartFramePeriod chartFramePeriod)
		{
			if (chartFramePeriod.FramePeriodType != ChartFramePeriodType.TimeFrame)
				return TargetTerm.Intraday;

			return chartFramePeriod.ToTimeFramePeriod().GetLengthInMinutes() <= MaxIntradayTimeFrameLengthInMinutes
				? TargetTerm.Intraday
				: TargetTerm.ShortTerm;
		}
	}
}

/*
 * Works out the default time range for loading a chart period, using server time from
 * ITimeService. The same service is passed to the ReadyStatusWrapper base, which supplies IsReady.
 * A start date is the end date minus the period's loading span, raised to the Unix minimum if it
 * falls below it, and then rounded down to the start of the period in UTC.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.ChartFrames;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using static Common.Domain.TrendBars.TimeFrameExtensions;

namespace Common.Domain.Chart
{
	[Export(InstanceKind.Single, typeof(ITimeFramePeriodsService))]
	public class TimeFramePeriodsService : ReadyStatusWrapper, ITimeFramePeriodsService
	{
		private readonly ITimeService _timeService;

		public TimeFramePeriodsService(ITimeService timeService)
			: base(timeService)
		{
			_timeService = timeService;
		}

		public DateTime GetStartDateByEndDate(ChartFramePeriod chartFramePeriod, DateTime endDate)
		{
			var startDateWithLoadingTime = endDate.Add(-GetLoadingTimeSpan(chartFramePeriod));
			// Clamping stops long loading spans from producing dates before the Unix range.
			var lowestValue = startDateWithLoadingTime < UnixTimeFormatHelper.Min ? UnixTimeFormatHelper.Min : startDateWithLoadingTime;
			return lowestValue.GetStartOfPeriod(chartFramePeriod, TimeZoneInfo.Utc);
		}

		public DateTime GetInitialStartDateFor(ChartFramePeriod chartFramePeriod)
		{
			// Both checks are required, because readiness alone does not guarantee that server
			// time is known. Either failure throws.
			if (!IsReady || _timeService.ServerUtcNow == null)
			{
				throw new InvalidOperationException();
			}

			return GetStartDateByEndDate(chartFramePeriod, _timeService.ServerUtcNow.Value);
		}

		/// <summary>
		/// The end date comes directly from the time service's Future value, under the same
		/// readiness rule.
		/// </summary>
		public DateTime GetInitialEndDate()
		{
			if (!IsReady || _timeService.Future == null)
			{
				throw new InvalidOperationException();
			}

			return _timeService.Future.Value;
		}

		private static TimeSpan GetLoadingTimeSpan(ChartFramePeriod chartFramePeriod)
		{
			return chartFramePeriod.ToLoadingTimeSpan();
		}
	}
}

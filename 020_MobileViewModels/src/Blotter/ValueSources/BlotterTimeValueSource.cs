/*
 * Produces the relative time text for one blotter item, such as time left, minutes or hours
 * passed, yesterday, or a dated form. Invalidate triggers recalculation from three places: the
 * minute timer, user time offset changes, and the time service becoming ready. The text stays
 * empty until the server time and the user time are both known. Dispose stops the timer and
 * removes both listeners before the base disposal.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.Domain.Timers;
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using System;

namespace Mobile.ViewModels.Blotter.ValueSources
{
	public class BlotterTimeValueSource
		: ValueSourcePerDependency<String>, IUserTimeOffsetChangedEventListener, IIsReadyChangedListener
	{
		private readonly IBlotterItem _item;
		private readonly IShortMonthFormatService _shortMonthFormatService;
		private readonly IUserTimeService _timeService;
		private readonly IActiveStateMainThreadTimer _timer;

		/// <summary>
		/// The text shows whole minutes at best, so the timer refreshes it once a minute.
		/// </summary>
		public BlotterTimeValueSource(IBlotterItem item, IUserTimeService timeService,
			IShortMonthFormatService shortMonthFormatService, IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
		{
			this._item = item;
			this._timeService = timeService;
			this._shortMonthFormatService = shortMonthFormatService;

			// Registered as a listener for both events. Dispose removes both registrations.
			this._timeService.UserTimeOffsetChangedEvent.AddListener(this, true);
			this._timeService.IsReadyChangedEvent.AddListener(this, true);

			this._timer = activeStateMainThreadTimerFactory.Create();
			this._timer.Interval = TimeSpan.FromMinutes(1);
			this._timer.Tick += this.Invalidate;
			this._timer.Start();
		}

		public override void Dispose()
		{
			this._timer.Tick -= this.Invalidate;
			this._timer.Dispose();
			this._timeService.UserTimeOffsetChangedEvent.RemoveListener(this);
			this._timeService.IsReadyChangedEvent.RemoveListener(this);
			base.Dispose();
		}

		/// <summary>
		/// Items in the future get a countdown. Items in the past are measured against server UTC,
		/// while calendar checks use the user's date and the item time shifted to the user's
		/// offset.
		/// </summary>
		protected override String CalculateValue()
		{
			var currentUtcTime = this._timeService.ServerUtcNow;
			var userTimeOffsetNow = this._timeService.UserNow;

			if (!userTimeOffsetNow.HasValue || !currentUtcTime.HasValue)
			{
				return String.Empty;
			}

			var currentUtc = currentUtcTime.Value;
			var userDate = userTimeOffsetNow.Value.Date;

			if (currentUtc < this._item.UtcItemTime)
			{
				return FormatLeftTime(this._item.UtcItemTime - currentUtc);
			}

			var passedTime = currentUtc - this._item.UtcItemTime;
			var itemTimeInUserTimeShift = this._timeService.UtcToUserTime(this._item.UtcItemTime);

			return this.FormatPassedTime(passedTime, userDate, itemTimeInUserTimeShift);
		}

		/// <summary>
		/// Minutes are truncated, so 59 seconds gives the less-than-one-minute text and 2.9 minutes
		/// gives 2.
		/// </summary>
		private static String FormatLeftTime(TimeSpan leftTime)
		{
			var minutes = (Int32) leftTime.TotalMinutes;

			if (minutes < 1)
			{
				return MobileStrings.InLessThanOneMin;
			}

			return String.Format(MobileStrings.In_0_Mins, minutes);
		}

		/// <summary>
		/// Branch order matters. The yesterday check comes before the hour checks, so an item 90
		/// minutes old that falls on the previous calendar day shows as yesterday. Any item more
		/// than an hour old dated yesterday also shows as yesterday, even at about 47 hours.
		/// </summary>
		private String FormatPassedTime(TimeSpan passedTime, DateTime userDate, DateTime itemTimeInUserTimeShift)
		{
			if (passedTime.TotalMinutes <= 1)
			{
				return MobileStrings.JustNow;
			}

			// Minutes are truncated here: 45.8 minutes shows as 45.
			if (passedTime.TotalHours < 1)
			{
				return String.Format(MobileStrings._0_MinsPassed, ((Int32) passedTime.TotalMinutes));
			}

			if (userDate == itemTimeInUserTimeShift.Date.AddDays(1))
			{
				return this.FormatYesterdayTime(itemTimeInUserTimeShift);
			}

			if (passedTime.TotalHours < 2)
			{
				return MobileStrings.OneHourPassed;
			}

			// Hours are truncated: 3.5 hours shows as 3.
			if (passedTime.TotalHours < 24)
			{
				return FormatTodayTime(passedTime);
			}

			// Older items from the current calendar year omit the year. Anything older includes
			// it.
			if (userDate.Year == itemTimeInUserTimeShift.Year)
			{
				return this.FormatThisYearTime(itemTimeInUserTimeShift);
			}

			return this.FormatTimeWithYear(itemTimeInUserTimeShift);
		}

		private String FormatTimeWithYear(DateTime itemTimeInUserTimeShift)
		{
			return String.Format(MobileStrings.BlotterTimeWithYear,
				itemTimeInUserTimeShift.Day.ToString(), this._shortMonthFormatService.Format(itemTimeInUserTimeShift.Month),
				itemTimeInUserTimeShift.Year, itemTimeInUserTimeShift.ToString(@"HH\:mm"),
				this._timeService.UserTimeOffset.GetShortOffsetName());
		}

		private String FormatThisYearTime(DateTime itemTimeInUserTimeShift)
		{
			return String.Format(MobileStrings.BlotterThisYearTime,
				this._shortMonthFormatService.Format(itemTimeInUserTimeShift.Month),
				itemTimeInUserTimeShift.Day,
				itemTimeInUserTimeShift.ToString(@"HH\:mm"),
				this._timeService.UserTimeOffset.GetShortOffsetName());
		}

		private static String FormatTodayTime(TimeSpan passedTime)
		{
			return String.Format(MobileStrings._0_HoursPassed, ((Int32) passedTime.TotalHours));
		}

		private String FormatYesterdayTime(DateTime itemTimeInUserTimeShift)
		{
			return String.Format(MobileStrings.YersterdayAt_0_1, itemTimeInUserTimeShift.ToString(@"HH\:mm"),
				this._timeService.UserTimeOffset.GetShortOffsetName());
		}

		public void OnUserTimeOffsetChanged()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Recalculates only when the service becomes ready, since the text stays empty while times
		/// are unknown.
		/// </summary>
		public void OnIsReadyChanged(IReadyStatusProvider sender)
		{
			if (this._timeService.IsReady)
			{
				this.Invalidate();
			}
		}
	}
}

/*
 * Builds a display label from a user-local date and a time string that is already formatted.
 * Yesterday, today and tomorrow, judged against the user's current time, each get a localized
 * prefix, and any other day gets its day and month. It reads the current time from the user time
 * service and throws if it is used before it is ready, so callers must wait for readiness first.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.News
{
    /// <summary>
    /// One shared instance serves every caller, and it keeps no per-call state.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IDayDescriptionService))]
    public class DayDescriptionService : ReadyStatusWrapper, IDayDescriptionService
    {
        private readonly IUserTimeService _userTimeService;

        public DayDescriptionService(IUserTimeService userTimeService) : base(userTimeService)
        {
            _userTimeService = userTimeService;
        }

        public string AddDayDescription(DateTime userDateTime, string timeString)
        {
            // Throws when called before ready, which is why NewsInfoViewModel awaits ReadyAsync
            // before calling AddDayDescription.
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(DayDescriptionService));

            var userNowNullable = _userTimeService.UserNow;
            // With no known current time, the time string is returned unchanged and gets no day
            // prefix.
            if (userNowNullable == null)
            {
                return timeString;
            }

            var userNow = userNowNullable.Value;

            if (userDateTime.IsYesterday(userNow))
            {
                return string.Format(MobileStrings.YesterdayAt__0, timeString);
            }

            if (userDateTime.IsToday(userNow))
            {
                return string.Format(MobileStrings.TodayAt__0, timeString);
            }

            if (userDateTime.IsTomorrow(userNow))
            {
                return string.Format(MobileStrings.TomorrowAt__0, timeString);
            }

            // Any other day, past or future, gets the day number and full month name in the
            // current culture, for example "05 March".
            return string.Format(MobileStrings._0__At__1, userDateTime.ToString("dd MMMM"), timeString);
        }
    }
}

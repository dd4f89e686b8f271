/*
 * Turns a DateTimeFilter into a UTC DateTimeInterval. It reads the current time in the user's
 * zone, picks the day or week bounds for the filter in that zone, and then converts both ends to
 * UTC. IsReady comes from the ReadyStatusWrapper base, which is given the user time service.
 * GetInterval throws if the service is not ready, if UserNow has no value, or if the filter value
 * is not listed.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Time;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.EconomicCalendar 
{
    [Export(InstanceKind.Single, typeof(IDateTimeFilterToIntervalService))]
    public class DateTimeFilterToIntervalService : ReadyStatusWrapper, IDateTimeFilterToIntervalService
    {
        private readonly IUserTimeService _userTimeService;

        public DateTimeFilterToIntervalService(IUserTimeService userTimeService) : base(userTimeService)
        {
            _userTimeService = userTimeService;
        }

        public DateTimeInterval GetInterval(DateTimeFilter dateTimeFilter)
        {
            if (!IsReady)
            {
                throw new InvalidOperationException("DateTimeFilterToIntervalService is not Ready");
            }

            // UserNow is nullable. The service can report ready while this still has no value, so
            // it gets a second check.
            var serverNowOrDefault = _userTimeService.UserNow;

            if (serverNowOrDefault == null)
            {
                throw new InvalidOperationException("TimeService is ready, but UserNow has not value");
            }

            var serverTimeNow = serverNowOrDefault.Value;

            // Every bound is computed in user time and converted only at the end. For example,
            // Today at 15:30 user time gives 00:00 of that date through EndOfTheDay of that date.
            DateTime from, to;
            switch (dateTimeFilter)
            {
                case DateTimeFilter.LastWeek:
                {
                    var lastWeekMondayDate = serverTimeNow.LastWeekMonday();
                    from = lastWeekMondayDate;
                    to = lastWeekMondayDate.EndOfTheWeek();
                    break;
                }
                    
                case DateTimeFilter.Yesterday:
                {
                    var lastDay = serverTimeNow.Yesterday();
                    from = lastDay;
                    to = lastDay.EndOfTheDay();
                    break;
                }
                    
                case DateTimeFilter.Today:
                {
                    var today = serverTimeNow.Date;
                    from = today;
                    to = today.EndOfTheDay();
                    break;
                }
                    
                case DateTimeFilter.Tomorrow:
                {
                    var tomorrow = serverTimeNow.Tomorrow();
                    from = tomorrow;
                    to = tomorrow.EndOfTheDay();
                    break;
                }
                    
                // Spans two calendar days, from midnight today to the end of tomorrow.
                case DateTimeFilter.TodayAndTomorrow:
                {
                    from = serverTimeNow.Date;
                    to = serverTimeNow.Tomorrow().EndOfTheDay();
                    break;
                }
                    
                case DateTimeFilter.ThisWeek:
                {
                    var date = serverTimeNow.ThisWeekMonday();
                    from = date;
                    to = date.EndOfTheWeek();
                    break;
                }
                    
                case DateTimeFilter.NextWeek:
                {
                    var date = serverTimeNow.NextWeekMonday();
                    from = date;
                    to = date.EndOfTheWeek();
                    break;
                }
                    
                // The widest range here, running from last week's Monday to EndOfTheWeek applied
                // to next week's Sunday.
                case DateTimeFilter.All:
                {
                    var lastWeekMonday = serverTimeNow.LastWeekMonday();
                    var nextWeekSunday = serverTimeNow.NextWeekSunday();
                    from = lastWeekMonday;
                    to = nextWeekSunday.EndOfTheWeek();
                    break;
                }
                    
                // Any filter value without a case here throws instead of returning a range.
                default:
                    throw new ArgumentException();
            }

            // Both ends are converted from user time to UTC, so the interval is compared against
            // the UTC times of the events.
            return new DateTimeInterval(_userTimeService.UserTimeToUtc(@from), _userTimeService.UserTimeToUtc(to));
        }
    }
}

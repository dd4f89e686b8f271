using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Messages.ToSmallDomain.Symbol;
using Mobile.CrossDomain.Symbols;

namespace Mobile.CrossDomain.Extensions
{
  /// <summary>
  /// Converts a server session schedule into sessions expressed in the robot's time zone.
  /// </summary>
  public static class TradingSessionExtensions
  {
    public static IList<TradingSession> ToSmallTradingSessions(this TradingSessionData tradingSessionData,
                                                               ISmallAlgoTimeService timeService)
    {
      // Note: Timezone difference - For example, Russian time with offset 3 hours
      // Server time: 18:00, schedule utc offset: 0:  Trading From 18:00 to 18:05. Must be used as 21:00 - 21:05.
      // Server time: 21:00, schedule utc offset: 3:  Trading From 21:00 to 21:05.
      var serverTimeAlgoOffset = timeService.UtcToAlgoTime(tradingSessionData.ServerTimeInUtc) - tradingSessionData.ServerTimeInUtc;
      // Total shift is the gap between robot time and UTC at the current server moment minus the
      // schedule's own UTC offset. Example: schedule offset 0, robot at UTC+3 gives a shift of 3
      // hours, so 18:00 becomes 21:00.
      var offset = serverTimeAlgoOffset - tradingSessionData.ScheduleTimeUtcOffset;
      // Day numbers from the shifted week are cast straight to DayOfWeek, and times of day are cut
      // to whole seconds.
      return tradingSessionData.TradingIntervals
                               .OffsetTradingWeek(offset)
                               .Select(data => new TradingSession((DayOfWeek) data.Start.Days,
                                                                    data.Start.TimeOfDaySecondsPrecision(),
                                                                     (DayOfWeek) data.End.Days,
                                                                    data.End.TimeOfDaySecondsPrecision()))
                               .ToArray();
    }
  }
}

/*
 * Holds one batch of received news events, with the interval it covers and when it arrived, and
 * reports whether it has expired or covers a requested interval.
 */
using System;
using Common.Domain.EconomicCalendar;

namespace Common.Infrastructure.Server.EconomicCalendar
{
    public class NewsCacheItem
    {
        public const int CacheLifetimeInMinutes = 5;

        public NewsCacheItem(DateTime dateOfReceiving, DateTime from, DateTime to, IEconomicEventInfo[] news)
        {
            DateOfReceiving = dateOfReceiving;
            From = from;
            To = to;
            News = news;
        }

        public DateTime DateOfReceiving { get; }
        public DateTime From { get; }
        public DateTime To { get; }
        public IEconomicEventInfo[] News { get; }

        /// <summary>
        /// Expires once five or more minutes have passed. Received at 10:00, a check at 10:05 gives
        /// true and a check at 10:04:59 gives false.
        /// </summary>
        public bool IsExpired(DateTime currentDateTime)
        {
            var timeDelta = currentDateTime - DateOfReceiving;
            return timeDelta.TotalMinutes >= CacheLifetimeInMinutes;
        }

        /// <summary>
        /// Both bounds are inclusive. The stored range must start at or before from and end at or
        /// after to.
        /// </summary>
        public bool ContainsInterval(DateTime from, DateTime to)
        {
            return From <= from && To >= to;
        }
    }
}

/*
 * Keeps one in-memory window of economic events, keyed by event id, with a single expiration time
 * taken from the server clock. TryStoreData either merges new events into a live window that
 * overlaps the new interval or replaces the window and restarts its validity. TryGetData serves
 * only intervals fully inside a live window. GetOptimalIntervalForRequest widens a desired
 * interval to the union with the live window, so one load can refill the whole span.
 */
using System;
using System.Collections.Generic;
using Common.Domain.EconomicCalendar;
using Common.Domain.EconomicCalendar.TimeFilter;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.EconomicCalendar.Repositories.Cache
{
    public class EconomicCalendarMemoryCache : IEconomicCalendarMemoryCache
    {
        private readonly TimeSpan _cacheValidityTimeSpan;
        private readonly ITimeService _timeService;
        private readonly Dictionary<string, IEconomicEventInfo> _data = new Dictionary<string, IEconomicEventInfo>();
        /// <summary>
        /// Null until the first successful store, which makes the reads below fail.
        /// </summary>
        private DateTime? _dataExpirationTimeStamp;
        private DateTimeInterval _dataInterval;

        public EconomicCalendarMemoryCache(TimeSpan cacheValidityTimeSpan, ITimeService timeService)
        {
            _cacheValidityTimeSpan = cacheValidityTimeSpan;
            _timeService = timeService;
        }

        public bool TryStoreData(DateTimeInterval interval, IEconomicEventInfo[] events,
            out DateTime cacheExpirationDateTime)
        {
            DateTime utcNow;
            // Without a ready server clock, nothing is stored and the call reports false.
            if (_timeService.IsReady && _timeService.ServerUtcNow is { } newValue)
                utcNow = newValue;
            else
            {
                cacheExpirationDateTime = default;
                return false;
            }

            // A merge keeps the old expiration. For example, if the window is 10:00–12:00, expires
            // at 13:00, the time is 12:30, and events for 11:00–14:00 arrive, the window becomes
            // 10:00–14:00 but still expires at 13:00.
            if (_dataExpirationTimeStamp is { } expirationDateTime &&
                expirationDateTime > utcNow && _dataInterval.HasIntersectionWith(interval))
            {
                MergeData(interval, events);
                cacheExpirationDateTime = expirationDateTime;
                return true;
            }

            // The new interval does not overlap the window, or the window has expired or never
            // existed, so the data is replaced and validity is measured from now.
            OverWriteData(interval, events);
            cacheExpirationDateTime = utcNow + _cacheValidityTimeSpan;
            _dataExpirationTimeStamp = cacheExpirationDateTime;

            return true;
        }

        public bool TryGetData(DateTimeInterval interval, out IEconomicEventInfo[] events,
            out DateTime expirationDateTime)
        {
            // A null expiration or a missing server time makes the lifted comparison false, so the
            // cache reports a miss.
            if (_timeService.IsReady && _dataExpirationTimeStamp > _timeService.ServerUtcNow &&
                _dataInterval.Contains(interval))
            {
                // The window may be wider than the request, so events are filtered by their own
                // UTC time.
                events = _data.Values.FilterCollection(info => interval.Contains(info.UtcDateTime));
                expirationDateTime = _dataExpirationTimeStamp.Value;
                return true;
            }

            events = null;
            expirationDateTime = default;
            return false;
        }

        public DateTimeInterval GetOptimalIntervalForRequest(DateTimeInterval desiredInterval)
        {
            if (_timeService.IsReady && _timeService.ServerUtcNow is { } utcNow &&
                _dataExpirationTimeStamp > utcNow)
                return new DateTimeInterval(
                    _dataInterval.From.Min(desiredInterval.From),
                    _dataInterval.To.Max(desiredInterval.To));

            return desiredInterval;
        }

        private void OverWriteData(DateTimeInterval interval, IEconomicEventInfo[] events)
        {
            _data.Clear();
            StoreEvents(events);
            _dataInterval = interval;
        }

        private void MergeData(DateTimeInterval interval, IEconomicEventInfo[] events)
        {
            StoreEvents(events);
            _dataInterval = new DateTimeInterval(
                _dataInterval.From.Min(interval.From),
                _dataInterval.To.Max(interval.To));
        }

        private void StoreEvents(IEconomicEventInfo[] events)
        {
            // Entries are keyed by Id, so a repeated id replaces the earlier event. The events
            // array must not be null.
            foreach (var eventInfo in events) _data[eventInfo.Id] = eventInfo;
        }
    }
}

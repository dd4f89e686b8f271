/*
 * Builds, once per instance, the list of UTC offsets offered to users. The list starts as a fixed
 * table in half-hour steps from −12:00 to +13:00, plus +5:45. The base offset of each system time
 * zone is then added. Duplicates are dropped and the result is handed out read-only.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Domain.User
{
    /// <summary>
    /// Registered as a single container instance, so the offset list is built once and shared.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ITimeZoneOffsetsProvider))]
    public class TimeZoneOffsetsProvider : ITimeZoneOffsetsProvider
    {
        /// <summary>
        /// Filled in the constructor and not changed afterwards.
        /// </summary>
        private readonly ReadOnlyCollection<System.TimeSpan> _offsets;

        public TimeZoneOffsetsProvider(ITimeZoneService timeZoneService)
        {
            // BaseUtcOffset is each zone's standard offset, so this step adds no daylight-saving
            // offsets; the query runs only when AddRange enumerates it.
            var timeZones = timeZoneService.GetSystemTimeZones().Select(info => info.BaseUtcOffset);
            // Written in ascending order from −12:00 to +13:00; the only quarter-hour entry is
            // +5:45 (5.75 hours).
            var offsets = new List<System.TimeSpan>
                              {
                                  System.TimeSpan.FromHours(-12.0),
                                  System.TimeSpan.FromHours(-11.5),
                                  System.TimeSpan.FromHours(-11.0),
                                  System.TimeSpan.FromHours(-10.5),
                                  System.TimeSpan.FromHours(-10.0),
                                  System.TimeSpan.FromHours(-9.5),
                                  System.TimeSpan.FromHours(-9.0),
                                  System.TimeSpan.FromHours(-8.5),
                                  System.TimeSpan.FromHours(-8.0),
                                  System.TimeSpan.FromHours(-7.5),
                                  System.TimeSpan.FromHours(-7.0),
                                  System.TimeSpan.FromHours(-6.5),
                                  System.TimeSpan.FromHours(-6.0),
                                  System.TimeSpan.FromHours(-5.5),
                                  System.TimeSpan.FromHours(-5.0),
                                  System.TimeSpan.FromHours(-4.5),
                                  System.TimeSpan.FromHours(-4.0),
                                  System.TimeSpan.FromHours(-3.5),
                                  System.TimeSpan.FromHours(-3.0),
                                  System.TimeSpan.FromHours(-2.5),
                                  System.TimeSpan.FromHours(-2.0),
                                  System.TimeSpan.FromHours(-1.5),
                                  System.TimeSpan.FromHours(-1.0),
                                  System.TimeSpan.FromHours(-0.5),
                                  System.TimeSpan.FromHours(0.0),
                                  System.TimeSpan.FromHours(0.5),
                                  System.TimeSpan.FromHours(1.0),
                                  System.TimeSpan.FromHours(1.5),
                                  System.TimeSpan.FromHours(2.0),
                                  System.TimeSpan.FromHours(2.5),
                                  System.TimeSpan.FromHours(3.0),
                                  System.TimeSpan.FromHours(3.5),
                                  System.TimeSpan.FromHours(4.0),
                                  System.TimeSpan.FromHours(4.5),
                                  System.TimeSpan.FromHours(5.0),
                                  System.TimeSpan.FromHours(5.5),
                                  System.TimeSpan.FromHours(5.75),
                                  System.TimeSpan.FromHours(6.0),
                                  System.TimeSpan.FromHours(6.5),
                                  System.TimeSpan.FromHours(7.0),
                                  System.TimeSpan.FromHours(7.5),
                                  System.TimeSpan.FromHours(8.0),
                                  System.TimeSpan.FromHours(8.5),
                                  System.TimeSpan.FromHours(9.0),
                                  System.TimeSpan.FromHours(9.5),
                                  System.TimeSpan.FromHours(10.0),
                                  System.TimeSpan.FromHours(10.5),
                                  System.TimeSpan.FromHours(11.0),
                                  System.TimeSpan.FromHours(11.5),
                                  System.TimeSpan.FromHours(12.0),
                                  System.TimeSpan.FromHours(12.5),
                                  System.TimeSpan.FromHours(13.0)
                              };

            // System offsets are appended after the fixed table; this is the only step that calls
            // timeZoneService.
            offsets.AddRange(timeZones);
            // Distinct keeps the first occurrence, so offsets already in the table keep their
            // place and only new ones, such as +8:45, stay at the end; no sort follows, so the
            // list can end out of ascending order.
            offsets = offsets.Distinct().ToList();
            _offsets = new ReadOnlyCollection<System.TimeSpan>(offsets);
        }

        /// <summary>
        /// Returns the same read-only collection on every call; callers cannot add or remove
        /// offsets through it.
        /// </summary>
        public ReadOnlyCollection<System.TimeSpan> GetOffsets()
        {
            return _offsets;
        }
    }
}

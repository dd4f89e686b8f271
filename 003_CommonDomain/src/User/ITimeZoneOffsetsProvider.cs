/*
 * Supplies the available time-zone offsets as a read-only collection.
 */
using System;
using System.Collections.ObjectModel;

namespace Common.Domain.User
{
    public interface ITimeZoneOffsetsProvider
    {
        ReadOnlyCollection<TimeSpan> GetOffsets();
    }
}

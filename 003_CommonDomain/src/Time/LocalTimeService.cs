/*
 * Supplies the machine's current UTC and local clock readings, each cut down to whole milliseconds
 * by TruncateToMilliseconds.
 */
using System;

using Core.Framework.Extension.Time;

namespace Common.Domain.Time
{
    public sealed class LocalTimeService : ILocalTimeService
    {
        public DateTime LocalUtcNow => DateTime.UtcNow.TruncateToMilliseconds();

        public DateTime LocalNow => DateTime.Now.TruncateToMilliseconds();
    }
}

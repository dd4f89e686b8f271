using dorlaTor.API.Internals;
using System;

namespace dorlaTor.API
{
    /// <summary>
    /// The event arg being returned when cBot or Indicator is to be notified user time offset has changed.
    /// </summary>
    public class UserTimeOffsetChangedEventArgs
    {
        /// <summary>
        /// Carries the new offset as a TimeSpan, which may be negative.
        /// </summary>
        internal UserTimeOffsetChangedEventArgs(TimeSpan userTimeOffset)
        {
            UserTimeOffset = userTimeOffset;
        }

        /// <summary>
        /// Gets the time offset applied to UI time
        /// </summary>
        public TimeSpan UserTimeOffset { get; }
    }
}

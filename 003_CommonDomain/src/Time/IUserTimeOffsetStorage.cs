/*
 * Declares a settable user time offset with an update event.
 */
using System;
using Common.Domain.User;

namespace Common.Domain.Time
{
    public interface IUserTimeOffsetStorage : IDisposable
    {
        TimeSpan TimeOffset { get; set; }
        event Action Updated;
    }
}

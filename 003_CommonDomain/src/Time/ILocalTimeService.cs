/*
 * Declares the local machine's current time, in both UTC and local form.
 */
using System;

namespace Common.Domain.Time
{
    public interface ILocalTimeService
    {
        DateTime LocalUtcNow { get; }
        DateTime LocalNow { get; }
    }
}

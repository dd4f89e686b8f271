/*
 * Obsolete server time view that adds user offset access and the user's current time.
 */
using System;
using Common.Domain.User;

namespace Common.Domain.Time
{
    [Obsolete("Use IUserTimeService instead")]
    public interface IObsoleteUserTimeService : IObsoleteTimeService, IUserTimeOffsetService
    {
        DateTime UserNow { get; }
    }
}

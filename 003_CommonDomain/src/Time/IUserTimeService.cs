/*
 * Extends the server time service with user offset access and the user's current time, which is
 * nullable.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.User;

namespace Common.Domain.Time
{
    public interface IUserTimeService : ITimeService, IReadyStatusProvider, IUserTimeOffsetService
    {
        DateTime? UserNow { get; }
    }
}

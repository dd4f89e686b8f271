/*
 * Declares server time as a nullable value, with a synchronized event and ready status.
 */
using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Time
{
    public interface IServerDateTimeRepository : IReadyStatusProvider
    {
        DateTime? Now { get; }

        event Action Synchronized;
    }
}

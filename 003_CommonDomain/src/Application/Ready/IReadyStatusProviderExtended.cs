/*
 * Adds separate Ready and NotReady events on top of IsReadyChanged.
 */
using System;

namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusProviderExtended : IReadyStatusProvider
    {
        event Action Ready;
        event Action NotReady;
    }
}

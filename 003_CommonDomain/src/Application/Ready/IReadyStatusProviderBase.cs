/*
 * The root of the ready interfaces: an IsReady flag and an event raised when it changes.
 */
using System;

namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusProviderBase
    {
        bool IsReady { get; }

        event Action IsReadyChanged;
    }
}

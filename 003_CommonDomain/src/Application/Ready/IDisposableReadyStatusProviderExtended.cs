/*
 * Joins IReadyStatusProviderExtended with IDisposable so that one reference can be read and
 * released.
 */
using System;

namespace Common.Domain.Application.Ready
{
    public interface IDisposableReadyStatusProviderExtended : IReadyStatusProviderExtended, IDisposable
    {
    }
}

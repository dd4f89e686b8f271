/*
 * Exposes a current value and an invalidation event that passes the value source itself.
 */
using System;
using Common.Domain.ValueSources;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    public interface IValueSourceWithInstance<T> : IDisposable
    {
        T Value { get; }

        event Action<IValueSource<T>> InvalidatedWithInstance;
    }
}

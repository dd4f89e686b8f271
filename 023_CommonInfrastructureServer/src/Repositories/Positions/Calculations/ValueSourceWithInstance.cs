/*
 * Wraps a value source so that its parameterless Invalidated event is re-raised as
 * InvalidatedWithInstance, carrying the underlying source. This lets one handler shared by many
 * sources tell which source changed. Value is forwarded unchanged, and Dispose detaches from the
 * wrapped source and disposes it.
 */
using System;
using Core.Framework.Extension.Extensions;
using Common.Domain.ValueSources;

namespace Common.Infrastructure.Server.Repositories.Positions.Calculations
{
    public class ValueSourceWithInstance<T> : IValueSourceWithInstance<T>
    {
        private readonly IValueSourcePerDependency<T> _originalValueSource;

        public T Value => _originalValueSource.Value;

        public event Action<IValueSource<T>> InvalidatedWithInstance;

        public ValueSourceWithInstance(IValueSourcePerDependency<T> originalValueSource)
        {
            _originalValueSource = originalValueSource;
            _originalValueSource.Invalidated += OnInvalidated;
        }

        private void OnInvalidated()
        {
            InvalidatedWithInstance.Raise(_originalValueSource);
        }

        public void Dispose()
        {
            _originalValueSource.Invalidated -= OnInvalidated;
            _originalValueSource.Dispose();
        }
    }
}

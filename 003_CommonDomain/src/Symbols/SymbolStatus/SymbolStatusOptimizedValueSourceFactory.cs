using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// All value sources of one symbol share a single heavy source; it is built for the first one
    /// and disposed with the last one.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolStatusOptimizedValueSourceFactory))]
    public class SymbolStatusOptimizedValueSourceFactory : ISymbolStatusOptimizedValueSourceFactory
    {
        private readonly ISymbolStatusHeavyValueSourceFactory _heavyValueSourceFactory;
        private readonly Dictionary<ISymbol, SharedValueSource> _sharedValueSources = new Dictionary<ISymbol, SharedValueSource>();

        public SymbolStatusOptimizedValueSourceFactory(ISymbolStatusHeavyValueSourceFactory heavyValueSourceFactory)
        {
            _heavyValueSourceFactory = heavyValueSourceFactory;
        }

        public IValueSourcePerDependency<ISymbolStatus> Create(ISymbol symbolModel)
        {
            if (!_sharedValueSources.TryGetValue(symbolModel, out var shared))
            {
                shared = new SharedValueSource(_heavyValueSourceFactory.Create(symbolModel));
                _sharedValueSources.Add(symbolModel, shared);
            }

            shared.UsersCount++;
            return new SharedValueSourceUser(shared.ValueSource, () => Release(symbolModel, shared));
        }

        private void Release(ISymbol symbolModel, SharedValueSource shared)
        {
            shared.UsersCount--;
            if (shared.UsersCount > 0)
                return;

            _sharedValueSources.Remove(symbolModel);
            shared.ValueSource.Dispose();
        }

        private sealed class SharedValueSource
        {
            public SharedValueSource(IValueSourcePerDependency<ISymbolStatus> valueSource)
            {
                ValueSource = valueSource;
            }

            public IValueSourcePerDependency<ISymbolStatus> ValueSource { get; }

            public int UsersCount { get; set; }
        }

        /// <summary>
        /// Reads the shared source; disposing it more than once releases the shared source once.
        /// </summary>
        private sealed class SharedValueSourceUser : IValueSourcePerDependency<ISymbolStatus>
        {
            private readonly IValueSource<ISymbolStatus> _valueSource;
            private Action _release;

            public SharedValueSourceUser(IValueSource<ISymbolStatus> valueSource, Action release)
            {
                _valueSource = valueSource;
                _release = release;
            }

            public ISymbolStatus Value => _valueSource.Value;

            public IEvent<IInvalidatedEventListener> InvalidatedEvent => _valueSource.InvalidatedEvent;

            public event Action Invalidated
            {
                add => _valueSource.Invalidated += value;
                remove => _valueSource.Invalidated -= value;
            }

            public void Dispose()
            {
                var release = _release;
                _release = null;
                release?.Invoke();
            }
        }
    }
}

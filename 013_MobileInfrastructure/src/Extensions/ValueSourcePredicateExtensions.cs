/*
 * Turns a value source into a boolean value source that re-evaluates a predicate over it and
 * follows its invalidations until disposed.
 */
using System;
using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Extensions
{
    public static class ValueSourcePredicateExtensions
    {
        /// <summary>
        /// Whether the source, taken as a TValueSource, meets the predicate; recalculated on the
        /// source's thread each time the source is invalidated.
        /// </summary>
        public static IValueSource<bool> Is<TValueSource, TValue>(this IValueSource<TValue> valueSource, Func<TValueSource, bool> predicate)
            where TValueSource : class, IValueSource<TValue>
        {
            // The explicit cast throws InvalidCastException when the source is not a TValueSource;
            // nothing checks it first.
            return new PredicateValueSource<TValueSource, TValue>((TValueSource)valueSource, predicate);
        }

        private sealed class PredicateValueSource<TValueSource, TValue> : ValueSource<bool>, IDisposableValueSource<bool>
            where TValueSource : class, IValueSource<TValue>
        {
            private readonly TValueSource _valueSource;
            private readonly Func<TValueSource, bool> _predicate;

            public PredicateValueSource(TValueSource valueSource, Func<TValueSource, bool> predicate)
            {
                _valueSource = valueSource;
                _predicate = predicate;
                // Subscribing here makes every invalidation of the wrapped source invalidate this
                // one; only Dispose drops that link.
                _valueSource.Invalidated += Invalidate;
            }

            /// <summary>
            /// The predicate gets the whole source, not just its value, so it may read any member
            /// TValueSource exposes.
            /// </summary>
            protected override bool CalculateValue() => _predicate(_valueSource);

            public void Dispose()
            {
                _valueSource.Invalidated -= Invalidate;
            }
        }
    }
}

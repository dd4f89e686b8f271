/*
 * Base view model that disposes its per-dependency value source when it is itself disposed,
 * instead of only unsubscribing from it.
 */
using Common.Domain.ValueSources;

namespace Common.ViewModels.ValueSources
{
    public abstract class DisposableValueSourceViewModelBase<TValue> : ValueSourceViewModelBase<TValue>
    {
        private readonly IValueSourcePerDependency<TValue> _valueSource;

        protected DisposableValueSourceViewModelBase(IValueSourcePerDependency<TValue> valueSource) : base(valueSource)
        {
            _valueSource = valueSource;
        }

        protected override void InternalDispose()
        {
            // The base unsubscribes from Invalidated before the source is disposed.
            base.InternalDispose();

            _valueSource.Dispose();
        }
    }
}

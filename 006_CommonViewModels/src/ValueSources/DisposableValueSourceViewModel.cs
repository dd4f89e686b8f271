/*
 * Exposes a per-dependency value source's cached value as Value, raises a property change for it
 * on invalidation, and disposes the source together with itself.
 */
using Common.Domain.ValueSources;

namespace Common.ViewModels.ValueSources
{
    public class DisposableValueSourceViewModel<TValue> : DisposableValueSourceViewModelBase<TValue>,
        IValueSourceViewModel<TValue>
    {
        public DisposableValueSourceViewModel(IValueSourcePerDependency<TValue> valueSource) : base(valueSource)
        {
        }

        public TValue Value => InnerValue;

        protected override void RaiseValueChanged()
        {
            RaisePropertyChanged(nameof(Value));
        }
    }
}

/*
 * Makes disposal of the view model also dispose the per-dependency source it wraps. The base first
 * unhooks its Invalidated handler, and only then is the source disposed.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public class DisposableThreadSafeValueSourceViewModel<T> : ThreadSafeValueSourceViewModel<T>
    {
        private readonly IValueSourcePerDependency<T> _valueSource;

        public DisposableThreadSafeValueSourceViewModel(IValueSourcePerDependency<T> valueSource)
            : base(valueSource)
        {
            _valueSource = valueSource;
        }

        protected override void InternalDispose()
        {
            base.InternalDispose();

            _valueSource.Dispose();
        }
    }
}

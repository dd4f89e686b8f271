/*
 * Picks the wrapper from the source's runtime type. A per-dependency source gets the disposable
 * variant, so disposing the view model disposes the source too. Any other source gets the plain
 * variant, which leaves the source alive.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public static class ThreadSafeValueSourceViewModelExtensions
    {
        public static IThreadSafeValueSourceViewModel<T> ToThreadSafeViewModel<T>(this IValueSource<T> valueSource)
        {
            var valueSourcePerDependency = valueSource as IValueSourcePerDependency<T>;
            if (valueSourcePerDependency != null)
            {
                return new DisposableThreadSafeValueSourceViewModel<T>(valueSourcePerDependency);
            }

            return new ThreadSafeValueSourceViewModel<T>(valueSource);
        }

        /// <summary>
        /// A constant source never invalidates, so the resulting view model keeps the given value.
        /// </summary>
        public static IThreadSafeValueSourceViewModel<T> ToThreadSafeViewModelFromConstant<T>(this T value)
        {
            return new ThreadSafeValueSourceViewModel<T>(new ConstantValueSource<T>(value));
        }
    }
}

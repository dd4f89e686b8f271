using Common.Domain.ValueSources;
using Common.ViewModels.ValueSources;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Extensions
{
    public static class ValueSourceExtensions
    {
        /// <summary>
        /// Wraps a UI-thread source in a view model read on the UI thread. The source stays owned
        /// by the caller: disposing the view model only removes its subscription.
        /// </summary>
        public static IValueSourceViewModel<T> ToUIThreadViewModel<T>(this IValueSource<T> valueSource)
        {
            return new ValueSourceViewModel<T>(valueSource, ThreadKind.UI);
        }
    }
}

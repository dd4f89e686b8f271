/*
 * Exposes a price from a nullable value source, together with the chart's colors, for a price line
 * on a panel. Price reads the source's current value on every access rather than caching it. Each
 * invalidation of the source raises change notifications for all properties, so bindings read
 * Price again. The constructor, the invalidation handler and Dispose each assert the UI thread.
 * Dispose detaches the handler from the source.
 */
using Common.Domain.ValueSources;
using JetBrains.Annotations;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines.PriceLine
{
    public class UIThreadPriceLineViewModel : NotificationObject, IUIThreadPriceLineViewModel
    {
        [NotNull]
        private readonly IValueSource<double?> _priceValueSource;

        public UIThreadPriceLineViewModel([NotNull] IValueSource<double?> priceValueSource,
            [NotNull] IPanelContext panelContext)
        {
            ThreadAssert.IsUI();

            _priceValueSource = priceValueSource;
            PanelContext = panelContext;

            _priceValueSource.Invalidated += OnValueSourceInvalidated;

            // The colors are taken once from the panel's chart context at construction.
            ColorsViewModel = panelContext.ChartContext.ColorsViewModel;
        }

        [NotNull]
        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        [NotNull]
        public IPanelContext PanelContext { get; }

        /// <summary>
        /// Returns null whenever the source has no value.
        /// </summary>
        public double? Price => _priceValueSource.Value;

        private void OnValueSourceInvalidated()
        {
            ThreadAssert.IsUI();
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Invokes on UI thread
        /// </summary>
        public void Dispose()
        {
            ThreadAssert.IsUI();
            _priceValueSource.Invalidated -= OnValueSourceInvalidated;
        }
    }
}

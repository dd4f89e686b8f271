/*
 * Builds a spot price line for a panel. It creates a SpotPriceValueSource for the given spot price
 * type from the chart's symbol wrapper, and the factory turns that source into the price line view
 * model. The wrapper owns both objects.
 */
using Common.Domain.Symbols;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;
using Mobile.ViewModels.Chart.ValueSources;

namespace Mobile.ViewModels.Chart.Panels.Lines
{
    public class SpotPriceLineViewModelWrapper : ISpotPriceLineViewModelWrapper
    {
        private readonly SpotPriceValueSource _spotPriceValueSource;

        public SpotPriceLineViewModelWrapper(
            SpotPriceType spotPriceType,
            IPanelContext panelContext,
            IUIThreadPriceLineViewModelFactory priceLineViewModelFactory)
        {
            var symbolWrapper = panelContext.ChartContext.SymbolWrapper;
            _spotPriceValueSource = new SpotPriceValueSource(spotPriceType, symbolWrapper);
            UIThreadPriceLineViewModel = priceLineViewModelFactory.Create(_spotPriceValueSource, panelContext);
        }

        public IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }

        public void Dispose()
        {
            // The source is disposed before the view model that listens to it.
            _spotPriceValueSource.Dispose();
            UIThreadPriceLineViewModel.Dispose();
        }
    }
}

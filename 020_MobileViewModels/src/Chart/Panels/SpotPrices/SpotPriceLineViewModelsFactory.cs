/*
 * Builds spot-price line wrappers for a panel. A new SpotPriceLineViewModelWrapper is created for
 * the requested bid or ask type on each call, and all wrappers share the injected UI-thread price
 * line factory.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Panels.SpotPrices
{
    [Export(InstanceKind.Single, "Chart", typeof(ISpotPriceLineViewModelsFactory))]
    public class SpotPriceLineViewModelsFactory : ISpotPriceLineViewModelsFactory
    {
        private readonly IUIThreadPriceLineViewModelFactory _priceLineViewModelFactory;

        public SpotPriceLineViewModelsFactory(IUIThreadPriceLineViewModelFactory priceLineViewModelFactory)
        {
            _priceLineViewModelFactory = priceLineViewModelFactory;
        }

        /// <summary>
        /// No caching takes place here, so each call yields a separate wrapper. The caller owns
        /// that wrapper and is responsible for its lifetime.
        /// </summary>
        public ISpotPriceLineViewModelWrapper CreateSpotPriceLineViewModel(SpotPriceType spotPriceType,
            IPanelContext panelContext) =>
            new SpotPriceLineViewModelWrapper(spotPriceType, panelContext, _priceLineViewModelFactory);
    }
}

/*
 * Chooses between the empty and live implementations of a panel title collection. The choice
 * depends on whether the chart has a size at the time of creation.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [Export(InstanceKind.Single, "Chart", typeof(IPanelTitleCollectionViewModelLongFactory))]
    public class PanelTitleCollectionViewModelLongFactory : IPanelTitleCollectionViewModelLongFactory
    {
        private readonly IIndicatorTitleViewModelFactory _indicatorTitleViewModelFactory;
        private readonly IFactory<IPanelContext, ISpotPricesTitleViewModel> _spotPricesTitleViewModelFactory;

        public PanelTitleCollectionViewModelLongFactory(
            IIndicatorTitleViewModelFactory indicatorTitleViewModelFactory,
            IFactory<IPanelContext, ISpotPricesTitleViewModel> spotPricesTitleViewModelFactory)
        {
            _indicatorTitleViewModelFactory = indicatorTitleViewModelFactory;
            _spotPricesTitleViewModelFactory = spotPricesTitleViewModelFactory;
        }

        public IPanelTitleCollectionViewModel Create(bool addSpotPricesTitle, IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository)
        {
            // Empty chart size gives a collection with no titles and no subscriptions. This check
            // is made only once, so a chart that later gains a size keeps the empty collection.
            if (panelContext.ChartContext.ChartSize == ChartSize.Empty)
                return new PanelTitleEmptyCollectionViewModel();
            // The live collection receives both factories and builds its titles straight away in
            // its constructor.
            return new PanelTitleLiveCollectionViewModel(addSpotPricesTitle, panelContext,
                uiThreadIndicatorInstanceRepository, _indicatorTitleViewModelFactory, _spotPricesTitleViewModelFactory);
        }
    }
}

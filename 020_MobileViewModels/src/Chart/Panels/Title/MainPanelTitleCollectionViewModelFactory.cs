/*
 * Creates the title collection for the main panel by delegating to the long factory. It always
 * asks for the spot-prices title to be included.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [Export(InstanceKind.Single, "Chart", typeof(IMainPanelTitleCollectionViewModelFactory))]
    public class MainPanelTitleCollectionViewModelFactory : IMainPanelTitleCollectionViewModelFactory,
        IPanelTitleCollectionViewModelShortFactory
    {
        private readonly IPanelTitleCollectionViewModelLongFactory _panelTitleCollectionViewModelLongFactory;

        public MainPanelTitleCollectionViewModelFactory(
            IPanelTitleCollectionViewModelLongFactory panelTitleCollectionViewModelLongFactory)
        {
            _panelTitleCollectionViewModelLongFactory = panelTitleCollectionViewModelLongFactory;
        }

        /// <summary>
        /// Passing true adds the spot-prices title, which goes ahead of the indicator titles. An
        /// empty chart size still yields the empty collection from the long factory.
        /// </summary>
        public IPanelTitleCollectionViewModel Create(IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository) =>
            _panelTitleCollectionViewModelLongFactory.Create(true, panelContext, uiThreadIndicatorInstanceRepository);
    }
}

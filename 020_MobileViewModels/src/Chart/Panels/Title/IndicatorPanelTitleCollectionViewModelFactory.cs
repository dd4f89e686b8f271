/*
 * Implements the short title collection factory by delegating to the long factory with its first
 * argument fixed to false. The panel context and the indicator repository are passed through
 * unchanged.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// A single shared instance is enough because it keeps no per-panel state, only the long
    /// factory reference.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IIndicatorPanelTitleCollectionViewModelFactory))]
    public class IndicatorPanelTitleCollectionViewModelFactory : IIndicatorPanelTitleCollectionViewModelFactory, IPanelTitleCollectionViewModelShortFactory
    {
        private readonly IPanelTitleCollectionViewModelLongFactory _panelTitleCollectionViewModelLongFactory;

        public IndicatorPanelTitleCollectionViewModelFactory(
            IPanelTitleCollectionViewModelLongFactory panelTitleCollectionViewModelLongFactory)
        {
            _panelTitleCollectionViewModelLongFactory = panelTitleCollectionViewModelLongFactory;
        }

        public IPanelTitleCollectionViewModel Create(
            IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository)
            => _panelTitleCollectionViewModelLongFactory.Create(
                false,
                panelContext,
                uiThreadIndicatorInstanceRepository);
    }
}

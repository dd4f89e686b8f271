/*
 * Turns an indicator panel's visible value range into a vertical transformation. It asks the
 * min-max provider for the range, which may be null when nothing is visible, and passes that range
 * unchanged to the shared Y transformation calculation together with the panel's pixel height.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, "Chart", typeof(IIndicatorPanelYTransformationCalculationService))]
    public class IndicatorPanelYTransformationCalculationService : IIndicatorPanelYTransformationCalculationService
    {
        private readonly IDimensions _dimensions;
        private readonly IIndicatorPanelMinMaxProvider _indicatorPanelMinMaxProvider;
        private readonly IYTransformationCalculationService _yTransformationCalculationService;

        public IndicatorPanelYTransformationCalculationService(
            IDimensions dimensions,
            IIndicatorPanelMinMaxProvider indicatorPanelMinMaxProvider,
            IYTransformationCalculationService yTransformationCalculationService)
        {
            _dimensions = dimensions;
            _indicatorPanelMinMaxProvider = indicatorPanelMinMaxProvider;
            _yTransformationCalculationService = yTransformationCalculationService;
        }

        public IYTransformation Calculate(IIndicatorPanelViewModel panelViewModel)
        {
            var minMax = _indicatorPanelMinMaxProvider.TryToCalculate(panelViewModel);
            // The same configured padding is passed for both padding arguments, the top one
            // included, so indicator panels get equal space above and below their data.
            var indicatorPanelVerticalPadding = _dimensions.IndicatorPanelVerticalPadding;
            return _yTransformationCalculationService.Calculate(
                minMax,
                panelViewModel.SizeProvider.HeightInPixels,
                indicatorPanelVerticalPadding,
                indicatorPanelVerticalPadding);
        }
    }
}

/*
 * Builds the editable parameter view models for one indicator line: its colour, dash style and
 * width. Each view model starts from the line style's current value and, when edited, writes the
 * new value back through the chart settings service, keyed by the indicator instance id and the
 * line type.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.Extensions;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Settings;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.ViewModels.Chart.IndicatorList.Lines
{
    [Export(InstanceKind.Single, "Chart", typeof (ILineStyleParameterViewModelFactory))]
    public class LineStyleParameterViewModelFactory : ILineStyleParameterViewModelFactory
    {
        readonly IntegerParameterViewModelValidator _integerParameterViewModelValidator;
        readonly IMainThreadChartSettingsService _mainThreadChartSettingsService;

        public LineStyleParameterViewModelFactory(IMainThreadChartSettingsService mainThreadChartSettingsService,
            IntegerParameterViewModelValidator integerParameterViewModelValidator)
        {
            _mainThreadChartSettingsService = mainThreadChartSettingsService;
            _integerParameterViewModelValidator = integerParameterViewModelValidator;
        }

        public INamedParameterViewModel CreateColorParameter(string instanceId, IIndicatorLineStyle indicatorLineStyle)
        {
            // The stored colour is converted with ToPclColor for the view model, and the callback
            // sends the chosen colour to UpdateLineColor.
            return new ColorParameterViewModel(indicatorLineStyle.Type, indicatorLineStyle.Color.ToPclColor(),
                color => { _mainThreadChartSettingsService.UpdateLineColor(instanceId, indicatorLineStyle.Type, color); });
        }

        public INamedParameterViewModel CreateLineDashParameter(string instanceId, IIndicatorLineStyle indicatorLineStyle)
        {
            // Dash is an integer stepper from 0 to 5 in steps of 1, labelled by the statically
            // imported LineDash string and checked by the shared integer validator.
            return new NumberParameterViewModel<int>(_integerParameterViewModelValidator, indicatorLineStyle.LineDash,
                LineDash, value => { _mainThreadChartSettingsService.UpdateLineDash(instanceId, indicatorLineStyle.Type, value); },
                stepSize: 1, minValue:0, maxValue:5);
        }

        public INamedParameterViewModel CreateLineWidthParameter(string instanceId, IIndicatorLineStyle indicatorLineStyle)
        {
            // Width uses the same kind of stepper but starts at 1, so a line can be 1 to 5 wide
            // and never 0.
            return new NumberParameterViewModel<int>(_integerParameterViewModelValidator, indicatorLineStyle.LineWidth,
                LineWidth, value => { _mainThreadChartSettingsService.UpdateLineWidth(instanceId, indicatorLineStyle.Type, value); },
                stepSize: 1, minValue:1, maxValue:5);
        }
    }
}

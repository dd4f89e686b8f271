/*
 * Singleton factory for color area calculators. It holds the scale calculator factory and the
 * range and parts calculators received through the container, and it passes them to each new
 * ColorAreaCalculator. Each calculator then builds its own scale calculator from the given color
 * scale. Calculators are therefore separate per scale, while the range and parts calculators are
 * the same instances for all of them.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    [Export(InstanceKind.Single, typeof(IColorAreaCalculatorFactory))]
    public class ColorAreaCalculatorFactory : IColorAreaCalculatorFactory
    {
        private readonly IColorScaleCalculatorFactory _colorScaleCalculatorFactory;
        private readonly IColorRangeCalculator _colorRangeCalculator;
        private readonly IColorPartsCalculator _colorPartsCalculator;

        public ColorAreaCalculatorFactory(
            IColorScaleCalculatorFactory colorScaleCalculatorFactory,
            IColorRangeCalculator colorRangeCalculator,
            IColorPartsCalculator colorPartsCalculator)
        {
            _colorScaleCalculatorFactory = colorScaleCalculatorFactory;
            _colorRangeCalculator = colorRangeCalculator;
            _colorPartsCalculator = colorPartsCalculator;
        }

        public IColorAreaCalculator Create(IColorScale colorScale)
        {
            return new ColorAreaCalculator(colorScale, _colorScaleCalculatorFactory, _colorRangeCalculator, _colorPartsCalculator);
        }
    }
}

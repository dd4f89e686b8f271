/*
 * Builds a ColorScaleCalculator for a given scale and hands each one the single shared range
 * calculator, so only the scale differs between calculators.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    [Export(InstanceKind.Single, typeof(IColorScaleCalculatorFactory))]
    public class ColorScaleCalculatorFactory : IColorScaleCalculatorFactory
    {
        private readonly IColorRangeCalculator _colorRangeCalculator;

        public ColorScaleCalculatorFactory(IColorRangeCalculator colorRangeCalculator)
        {
            _colorRangeCalculator = colorRangeCalculator;
        }

        /// <summary>
        /// Returns a new calculator on every call; nothing is cached per scale.
        /// </summary>
        public IColorScaleCalculator Create(IColorScale scale)
        {
            return new ColorScaleCalculator(scale, _colorRangeCalculator);
        }
    }
}

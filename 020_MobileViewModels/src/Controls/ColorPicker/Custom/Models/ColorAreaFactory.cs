/*
 * Creates colour areas, each on a freshly built scale from the scale factory; the area then asks
 * the calculator factory for a calculator bound to that scale.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    [Export(InstanceKind.Single, typeof(IColorAreaFactory))]
    public class ColorAreaFactory : IColorAreaFactory
    {
        private readonly IColorAreaCalculatorFactory _colorAreaCalculatorFactory;
        private readonly IColorScaleFactory _colorScaleFactory;

        public ColorAreaFactory(IColorAreaCalculatorFactory colorAreaCalculatorFactory,
            IColorScaleFactory colorScaleFactory)
        {
            _colorAreaCalculatorFactory = colorAreaCalculatorFactory;
            _colorScaleFactory = colorScaleFactory;
        }

        /// <summary>
        /// Each call returns a new, independent area and scale, so separate callers never share
        /// area state.
        /// </summary>
        public IColorArea Create()
        {
            return new ColorArea(_colorScaleFactory.Create(), _colorAreaCalculatorFactory);
        }
    }
}

/*
 * Creates a scale calculator bound to a given color scale.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale
{
    public interface IColorScaleCalculatorFactory
    {
        IColorScaleCalculator Create(IColorScale scale);
    }
}

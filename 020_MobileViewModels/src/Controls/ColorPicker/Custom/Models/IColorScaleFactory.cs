/*
 * Creates a color scale without any inputs.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public interface IColorScaleFactory
    {
        IColorScale Create();
    }
}

/*
 * Creates a new color area model without any inputs.
 */
namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    public interface IColorAreaFactory
    {
        IColorArea Create();
    }
}

/*
 * Builds a color area view model around a given IColorArea model.
 */
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    public interface IColorAreaViewModelFactory
    {
        IColorAreaViewModel Create(IColorArea colorArea);
    }
}

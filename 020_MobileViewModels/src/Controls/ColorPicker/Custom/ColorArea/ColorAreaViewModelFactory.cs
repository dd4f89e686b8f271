/*
 * Singleton factory that creates a new ColorAreaViewModel around each given color area; the caller
 * disposes the result.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.ColorArea
{
    [Export(InstanceKind.Single, typeof(IColorAreaViewModelFactory))]
    public class ColorAreaViewModelFactory : IColorAreaViewModelFactory
    {
        public IColorAreaViewModel Create(IColorArea colorArea)
        {
            return new ColorAreaViewModel(colorArea);
        }
    }
}

/*
 * Builds standard picker rows, one new row view model per palette row, and gives each the single
 * injected colour view model factory.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard.Palette;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard.Row
{
    [Export(InstanceKind.Single, typeof(IStandardColorPickerRowViewModelFactory))]
    public class StandardColorPickerRowViewModelFactory : IStandardColorPickerRowViewModelFactory
    {
        private readonly IColorViewModelFactory _colorViewModelFactory;
        public StandardColorPickerRowViewModelFactory(IColorViewModelFactory colorViewModelFactory)
        {
            _colorViewModelFactory = colorViewModelFactory;
        }

        /// <summary>
        /// Nothing is cached, so two calls for the same palette row give two independent rows with
        /// separate selection state.
        /// </summary>
        public IStandardColorPickerRowViewModel Create(IColorPaletteRow colorPaletteRow)
        {
            return new StandardColorPickerRowViewModel(colorPaletteRow, _colorViewModelFactory);
        }
    }
}

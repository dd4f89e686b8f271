/*
 * Opens the color picker that was used last, standard or custom, as recorded by the mode
 * persistence service. Each of the two concrete services records its own mode before showing its
 * picker. Because of that, the mode read here always follows the picker that was opened most
 * recently. The color owner and default color are passed on unchanged.
 */
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard;
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker
{
    [Export(InstanceKind.Single, typeof(IColorSelectionService))]
	public class ColorSelectionService : IColorSelectionService
    {
        private readonly ICustomColorSelectionService _customColorSelectionService ;
        private readonly IStandardColorSelectionService _standardColorSelectionService;
        private readonly IColorSelectionModePersistenceService _colorSelectionModePersistenceService;

		public ColorSelectionService(ICustomColorSelectionService customColorSelectionService,
								     IStandardColorSelectionService standardColorSelectionService,
									 IColorSelectionModePersistenceService colorSelectionModePersistenceService)
		{
			_customColorSelectionService = customColorSelectionService;
			_standardColorSelectionService = standardColorSelectionService;
			_colorSelectionModePersistenceService = colorSelectionModePersistenceService;
		}

		public void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
		    var mode = _colorSelectionModePersistenceService.LastMode;

			// Only Standard selects the standard palette. Every other stored value, including any
			// that are unknown, opens the custom picker.
			switch (mode)
			{
				case ColorSelectionMode.Standard:
					 _standardColorSelectionService.ShowColorPalette(colorHolder, defaultColor);
					 break;

                default:
					 _customColorSelectionService.ShowColorPalette(colorHolder, defaultColor);
					 break;
            }
		}
	}
}

/*
 * Opens the custom color picker through the platform-specific implementation. Before showing it,
 * Custom is recorded as the last mode, so ColorSelectionService opens this picker again next time.
 */
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode;
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom
{
    [Export(InstanceKind.Single, typeof(ICustomColorSelectionService))]
	public class CustomColorSelectionService : ICustomColorSelectionService
	{
		private readonly IPlatformSpecificCustomColorSelectionService _platformSpecificCustomColorSelectionService;
		private readonly IColorSelectionModePersistenceService _colorSelectionModePersistenceService;

		public CustomColorSelectionService(IPlatformSpecificCustomColorSelectionService platformSpecificCustomColorSelectionService,
										   IColorSelectionModePersistenceService colorSelectionModePersistenceService)
		{
            _platformSpecificCustomColorSelectionService = platformSpecificCustomColorSelectionService;
			_colorSelectionModePersistenceService = colorSelectionModePersistenceService;
		}

		public void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
			// The mode is set before the picker opens, so it is recorded whatever the user does in
			// the dialog.
			_colorSelectionModePersistenceService.LastMode = ColorSelectionMode.Custom;
			_platformSpecificCustomColorSelectionService.ShowColorPalette(colorHolder, defaultColor);
		}
	}
}

/*
 * Opens the standard color picker through the platform-specific implementation. Before showing it,
 * Standard is recorded as the last mode, so ColorSelectionService opens this picker again next
 * time.
 */
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Mode;
using Core.Container.Attributes;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard
{
	[Export(InstanceKind.Single, typeof(IStandardColorSelectionService))]
	public class StandardColorSelectionService : IStandardColorSelectionService
	{
		private readonly IPlatformSpecificStandardColorSelectionService _platformSpecificStandardColorSelectionService;
		private readonly IColorSelectionModePersistenceService _colorSelectionModePersistenceService;

		public StandardColorSelectionService(IPlatformSpecificStandardColorSelectionService platformSpecificStandardColorSelectionService,
											 IColorSelectionModePersistenceService colorSelectionModePersistenceService)
		{
            _platformSpecificStandardColorSelectionService = platformSpecificStandardColorSelectionService;
			_colorSelectionModePersistenceService = colorSelectionModePersistenceService;
		}

		public void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
            // The mode is set before the picker opens, so it is recorded whatever the user does in
            // the dialog.
            _colorSelectionModePersistenceService.LastMode = ColorSelectionMode.Standard;
			_platformSpecificStandardColorSelectionService.ShowColorPalette(colorHolder, defaultColor);
		}
	}
}

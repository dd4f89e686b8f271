/*
 * Standard-palette variant of the colour selection service. It shows the standard colour picker
 * dialog through the shared base. On a mode switch it opens the custom palette through a lazily
 * resolved ICustomColorSelectionService, with the same owner and default colour.
 */
namespace Mobile.Droid.ViewModels.Services.ColorPicker.Standard
{
	#region

	using System;

	using Core.Container;
	using Core.Framework.Extension.System;

	using JetBrains.Annotations;

	using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
	using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;
	using Mobile.ViewModels.Controls.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard;
	using Mobile.ViewModels.Services.Dialogs.Custom;

	#endregion

	public class PlatformSpecificStandardColorSelectionService : PlatformSpecificColorSelectionServiceBase<IStandardColorPickerDialogViewModel>,
		IPlatformSpecificStandardColorSelectionService
	{
		#region Constants and Fields

		/// <summary>
		/// Holds the custom colour selection service; Lazy defers resolving it until the user first
		/// switches palettes.
		/// </summary>
		[NotNull]
		private readonly Lazy<ICustomColorSelectionService> _standardColorSelectionService;

		#endregion

		#region Constructors and Destructors

		public PlatformSpecificStandardColorSelectionService(
			[NotNull] ICustomDialogService dialogService,
			[NotNull] IFactory<ColorPickerViewModelParameters, IStandardColorPickerDialogViewModel> viewModelFactory,
			[NotNull] Lazy<ICustomColorSelectionService> standardColorSelectionService)
			: base(dialogService, viewModelFactory)
		{
			_standardColorSelectionService = standardColorSelectionService;
		}

		#endregion

		#region Methods

		protected override void SwitchToAnotherColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
			// Opens the custom palette and carries the original default colour forward.
			_standardColorSelectionService.Value.ShowColorPalette(colorHolder, defaultColor);
		}

		#endregion
	}
}

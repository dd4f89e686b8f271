/*
 * Custom-palette variant of the colour selection service. It shows the custom colour picker dialog
 * through the shared base. When the user switches mode, it opens the standard palette through a
 * lazily resolved standard service, passing the same owner and default colour.
 */
namespace Mobile.Droid.ViewModels.Services.ColorPicker.Custom
{
	#region

	using System;

	using Core.Container;
	using Core.Framework.Extension.System;

	using JetBrains.Annotations;

	using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
	using Mobile.ViewModels.Controls.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker.Custom;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard;
	using Mobile.ViewModels.Services.Dialogs.Custom;

	#endregion

	public class PlatformSpecificCustomColorSelectionService : PlatformSpecificColorSelectionServiceBase<ICustomColorPickerDialogViewModel>,
		IPlatformSpecificCustomColorSelectionService
	{
		#region Constants and Fields

		/// <summary>
		/// Resolved on first Value access, which happens when the user switches palettes, not at
		/// construction.
		/// </summary>
		[NotNull]
		private readonly Lazy<IStandardColorSelectionService> _standardColorSelectionService;

		#endregion

		#region Constructors and Destructors

		public PlatformSpecificCustomColorSelectionService(
			[NotNull] ICustomDialogService dialogService,
			[NotNull] IFactory<ColorPickerViewModelParameters, ICustomColorPickerDialogViewModel> customColorPickerDialogViewModelFactory,
			[NotNull] Lazy<IStandardColorSelectionService> standardColorSelectionService)
			: base(dialogService, customColorPickerDialogViewModelFactory)
		{
			_standardColorSelectionService = standardColorSelectionService;
		}

		#endregion

		#region Methods

		protected override void SwitchToAnotherColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
			// Hands off with the original default colour, not with any colour chosen in this
			// dialog.
			_standardColorSelectionService.Value.ShowColorPalette(colorHolder, defaultColor);
		}

		#endregion
	}
}

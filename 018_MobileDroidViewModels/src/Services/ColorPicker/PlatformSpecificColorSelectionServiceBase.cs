namespace Mobile.Droid.ViewModels.Services.ColorPicker
{
	#region

	using System;
	using System.Diagnostics;

	using Core.Container;
	using Core.Framework.Extension.Exceptions;
	using Core.Framework.Extension.System;

	using JetBrains.Annotations;

	using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
	using Mobile.ViewModels.Controls.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs.Custom;

	#endregion

	/// <summary>
	/// Shows a color picker dialog for one picker kind and writes the chosen color into the owner.
	/// A SwitchView result hands the request over to the other picker kind.
	/// </summary>
	public abstract class PlatformSpecificColorSelectionServiceBase<TViewModel>
		where TViewModel : IDialogWithButtonsViewModel<ColorPickerDialogResult>
	{
		#region Constants and Fields

		[NotNull]
		private readonly ICustomDialogService _dialogService;

		[NotNull]
		private readonly IFactory<ColorPickerViewModelParameters, TViewModel> _dialogViewModelFactory;

		#endregion

		#region Constructors and Destructors

		public PlatformSpecificColorSelectionServiceBase(
			[NotNull] ICustomDialogService dialogService,
			[NotNull] IFactory<ColorPickerViewModelParameters, TViewModel> dialogViewModelFactory)
		{
			_dialogService = dialogService;
			_dialogViewModelFactory = dialogViewModelFactory;
		}

		#endregion

		#region Methods

		/// <summary>
		/// async void: exceptions cannot reach the caller, so every failure is caught and logged
		/// here.
		/// </summary>
		public async void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
			TViewModel viewModel = default(TViewModel);

			try
			{
				var parameters = new ColorPickerViewModelParameters(colorHolder);
				viewModel = _dialogViewModelFactory.Create(parameters);

				var dialogResult = await _dialogService.Show(viewModel);
				if (dialogResult.IsSuccess)
				{
					var colorSettingResult = viewModel.Result.SetInto(colorHolder);

					// The default color is applied only when the picked color was set successfully
					// and a default was given.
					if (colorSettingResult == ActionResult.Fail || defaultColor == null)
					{
						return;
					}

					// The default is written after the selected color, so the default is the value
					// the owner ends up holding.
					defaultColor.SetInto(colorHolder).DebugAssertIsSuccessful();
				}
				else if (dialogResult.Result == DialogResult.Result.SwitchView)
				{
					// Show another color palette
					SwitchToAnotherColorPalette(colorHolder, defaultColor);
				}
			}
			catch (Exception exception)
			{
				exception.LogAsFatal();
				// Breaks only when a debugger is attached. In normal runs the error is just
				// logged.
				Debugger.Break();
			}
			finally
			{
				(viewModel as IDisposable)?.Dispose();
			}
		}

		protected abstract void SwitchToAnotherColorPalette(IColorOwner colorHolder, Color? defaultColor);

		#endregion
	}
}

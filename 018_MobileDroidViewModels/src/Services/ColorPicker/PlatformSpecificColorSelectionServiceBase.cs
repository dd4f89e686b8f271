/*
 * Shows a colour picker dialog and applies its outcome. A factory builds the dialog view model
 * with the default colour, and the dialog service shows it. The result then either sets the
 * owner's colour or asks the subclass to open the other palette. Exceptions are logged rather than
 * thrown, and the view model is disposed once the dialog flow ends.
 */
namespace Mobile.Droid.ViewModels.Services.ColorPicker
{
	#region

	using System;
	using System.Diagnostics;

	using Core.Container;
	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Core.Framework.Extension.Cancellation;
	using Core.Framework.Extension.Exceptions;
	using Core.Framework.Extension.System;

	using JetBrains.Annotations;

	using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
	using Mobile.ViewModels.Controls.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs;
	using Mobile.ViewModels.Services.Dialogs.ColorPicker;
	using Mobile.ViewModels.Services.Dialogs.Custom;

	#endregion

	public abstract class PlatformSpecificColorSelectionServiceBase<TViewModel>
		where TViewModel : IDialogWithButtonsViewModel<ColorPickerDialogResult>
	{
		#region Constants and Fields

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PlatformSpecificColorSelectionServiceBase<TViewModel>));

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
		/// Because this is async void, callers regain control at the first await and never see
		/// failures; the catch logs every exception instead.
		/// </summary>
		public async void ShowColorPalette(IColorOwner colorHolder, Color? defaultColor)
		{
			// Stays at its default when the factory throws, which is why the finally block
			// disposes through a null-conditional cast.
			TViewModel viewModel = default(TViewModel);

			try
			{
				// The owner's present colour is preselected in the palette.
				var parameters = new ColorPickerViewModelParameters { CurrentColor = defaultColor };
				viewModel = _dialogViewModelFactory.Create(parameters);

				// No cancellation is possible, so the wait lasts until the dialog produces a
				// result.
				var dialogResult = await _dialogService.ShowDialogAsync(viewModel).GetDialogResultAsync(PublicCancellationToken.None);
				// A result that is not a success leaves the owner's colour unchanged.
				if (!dialogResult.IsSuccess)
				{
					return;
				}

				// Result types other than these two cases are ignored.
				if (dialogResult.Value is ColorPickerDialogResult.ColorSelected colorSelected)
				{
					colorHolder.SetColorThreadSafe(colorSelected.Color);
				}
				else if (dialogResult.Value is ColorPickerDialogResult.SwitchedToDifferentMode)
				{
					// Show another color palette
					SwitchToAnotherColorPalette(colorHolder, defaultColor);
				}
			}
			catch (Exception exception)
			{
				_logger.Error(exception);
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

/*
 * Dialog view model around the standard color picker, built like the custom one. The Apply, Cancel
 * and Custom buttons raise DialogFinished with a success flag and an optional
 * ColorPickerDialogResult. Dispose releases the picker and the buttons before the base.
 */
using Core.Container;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard
{
    public class StandardColorPickerDialogViewModel : ViewModelWithValidation, IStandardColorPickerDialogViewModel
    {
        public string Title => MobileStrings.ColorDialogService_SelectColor;
        public event Action<bool, ColorPickerDialogResult?> DialogFinished;
        public IDialogButtonViewModel PositiveButtonViewModel { get; }
        public IDialogButtonViewModel NegativeButtonViewModel { get; }
        public IDialogButtonViewModel NeutralButtonViewModel { get; }
        public IStandardColorPickerViewModel ColorPickerViewModel { get; }

        public StandardColorPickerDialogViewModel(ColorPickerViewModelParameters parameters,
            IFactory<ColorPickerViewModelParameters, IStandardColorPickerViewModel> colorPickerViewModelFactory,
            IDialogButtonViewModelFactory dialogButtonViewModelFactory) : base(EmptyValidator.Instance)
        {
            // The picker is created from the same parameters type the custom dialog takes, through
            // its own factory.
            ColorPickerViewModel = colorPickerViewModelFactory.Create(parameters);
            PositiveButtonViewModel = dialogButtonViewModelFactory.Create(MobileStrings.Apply, Apply);
            NegativeButtonViewModel = dialogButtonViewModelFactory.Create(MobileStrings.Cancel, Cancel);
            NeutralButtonViewModel = dialogButtonViewModelFactory.Create(MobileStrings.Custom, SwitchToCustomColorPicker);
        }

        private void SwitchToCustomColorPicker()
        {
            // The custom dialog reports its own mode switch with this same result type.
            DialogFinished?.Invoke(true, new ColorPickerDialogResult.SwitchedToDifferentMode());
        }

        private void Cancel()
        {
            // Cancel reports failure with no result, so a handler must accept a null result.
            DialogFinished?.Invoke(false, null);
        }

        private void Apply()
        {
            // Unlike the custom dialog, Apply saves no palette and may find no color selected.
            var selectedColor = ColorPickerViewModel.GetSelectedColor();
            if (selectedColor != null)
            {
                DialogFinished?.Invoke(true,
                    new ColorPickerDialogResult.ColorSelected(selectedColor.Value));
            }
            else
            {
                // When GetSelectedColor returns null, Apply reports (false, null), the same pair
                // that Cancel sends.
                DialogFinished?.Invoke(false, null);
            }
        }

        public override void Dispose()
        {
            ColorPickerViewModel.Dispose();
            PositiveButtonViewModel.Dispose();
            NegativeButtonViewModel.Dispose();
            NeutralButtonViewModel.Dispose();
            base.Dispose();
        }
    }
}

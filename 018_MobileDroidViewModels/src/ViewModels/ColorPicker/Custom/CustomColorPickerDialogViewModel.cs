/*
 * Dialog view model around the custom color picker. The Apply, Cancel and Default buttons each
 * raise DialogFinished with a success flag and an optional result. Dispose releases the picker and
 * all three buttons before the base.
 */
using Core.Container;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom
{
    public class CustomColorPickerDialogViewModel : ViewModelWithValidation,
        ICustomColorPickerDialogViewModel
    {
        public ICustomColorPickerViewModel ColorPickerViewModel { get; }
        public string Title => MobileStrings.ColorDialogService_SelectColor;
        public event Action<bool, ColorPickerDialogResult?> DialogFinished;
        public IDialogButtonViewModel PositiveButtonViewModel { get; }
        public IDialogButtonViewModel NegativeButtonViewModel { get; }
        public IDialogButtonViewModel NeutralButtonViewModel { get; }

        /// <summary>
        /// The base receives the empty validator, and the picker is built from the given parameters
        /// by the injected factory.
        /// </summary>
        public CustomColorPickerDialogViewModel(ColorPickerViewModelParameters parameters,
            IFactory<ColorPickerViewModelParameters, ICustomColorPickerViewModel>
                customColorPickerViewModelFactory,
            IDialogButtonViewModelFactory dialogButtonViewModelFactory) : base(EmptyValidator.Instance)
        {
            ColorPickerViewModel = customColorPickerViewModelFactory.Create(parameters);
            PositiveButtonViewModel = dialogButtonViewModelFactory.Create(MobileStrings.Apply, Apply);
            NegativeButtonViewModel = dialogButtonViewModelFactory.Create(MobileStrings.Cancel, Cancel);
            NeutralButtonViewModel =
                dialogButtonViewModelFactory.Create(MobileStrings.Default, SwitchToStandardColorPicker);
        }

        private void SwitchToStandardColorPicker()
        {
            // The flag is true but the result holds no color; a handler tells this apart from a
            // chosen color by the result's type.
            DialogFinished?.Invoke(true, new ColorPickerDialogResult.SwitchedToDifferentMode());
        }

        private void Cancel()
        {
            // Cancel sends false with a null result, and with no subscriber the ?.Invoke drops the
            // outcome.
            DialogFinished?.Invoke(false, null);
        }

        private void Apply()
        {
            // The palette is saved before the current color is read; Cancel and the mode switch
            // never save it.
            ColorPickerViewModel.PersistPalette();

            var result
                = new ColorPickerDialogResult
                    .ColorSelected(ColorPickerViewModel.ColorAreaViewModel.CurrentColor);

            DialogFinished?.Invoke(true, result);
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

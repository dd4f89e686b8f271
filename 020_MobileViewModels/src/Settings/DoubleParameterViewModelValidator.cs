/*
 * Validates a double number-parameter view model with one rule on its Value property. The rule
 * returns null when the value lies within the inclusive range from MinValue to MaxValue, and
 * otherwise returns a localized message naming the parameter and the effective bounds.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.Single, typeof(DoubleParameterViewModelValidator))]
    public class DoubleParameterViewModelValidator : MobileValidatorBase<INumberParameterViewModel<double>>
    {
        public DoubleParameterViewModelValidator()
        {
            AddRule("Value", ValidateValue);
        }

        /// <summary>
        /// A null MinValue or MaxValue is treated as double.MinValue or double.MaxValue, so an
        /// unset bound is skipped.
        /// </summary>
        private string ValidateValue(INumberParameterViewModel<double> viewModel)
        {
            // Both bounds are inclusive: with MinValue 0 and MaxValue 10, a Value of 10 passes and
            // 10.5 fails. A NaN Value fails both comparisons and gets the message.
            if (viewModel.Value <= viewModel.MaxValue.GetValueOrDefault(double.MaxValue)
                && viewModel.Value >= viewModel.MinValue.GetValueOrDefault(double.MinValue))
            {
                return null;
            }

            return string.Format(MobileStrings.PleaseSet_0_Between_1_And_2, viewModel.Name,
                viewModel.MinValue.GetValueOrDefault(double.MinValue),
                viewModel.MaxValue.GetValueOrDefault(double.MaxValue));
        }
    }
}

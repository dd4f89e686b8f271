/*
 * Checks the Value of a size view model against its constraints. It returns a localized message
 * for the first rule that is broken, or null when no rule is broken.
 */
using Mobile.ViewModels.Validation;
using Mobile.LocalizedStrings;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.SizeControl
{
    [Export(InstanceKind.Single, typeof(ISizeViewModelValidator))]
    public class SizeViewModelValidator : MobileValidatorBase<ISizeValuesViewModel>, ISizeViewModelValidator
    {
        public SizeViewModelValidator()
        {
            AddRule(nameof(ISizeValuesViewModel.Value), ValidateValue);
        }

        private static string ValidateValue(ISizeValuesViewModel viewModel)
        {
            var value = viewModel.Value;
            var constraints = viewModel.Constraints;

            if (value == null)
            {
                return MobileStrings.TheValueShouldNotBeEmpty;
            }

            // Without constraints only positivity is checked, so 0 or -1 fails and any positive
            // value passes.
            if (constraints == null)
            {
                return value <= 0 ? MobileStrings.TheValueShouldBeGreaterThanZero : null;
            }

            if (value < constraints.Min)
            {
                return string.Format(MobileStrings.TheMinimumValueIs_0, constraints.Min);
            }

            if (value > constraints.Max)
            {
                return string.Format(MobileStrings.TheMaximumValueIs_0, constraints.Max);
            }

            // The checks run in order: min, then max, then step. A value below Min therefore
            // reports only the minimum. With a Step of 0.01, a value of 1.005 leaves a remainder
            // of 0.005 and fails here.
            if (value % constraints.Step != 0)
            {
                return string.Format(MobileStrings.TheValueShouldBeAMultipleOf_0, constraints.Step);
            }

            return null;
        }
    }
}

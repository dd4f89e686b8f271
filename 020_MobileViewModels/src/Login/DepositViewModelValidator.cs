/*
 * Adds range rules for a deposit Value, where a message means invalid and null means valid.
 * Example with minimum 0.00000001 and maximum 1000: 0 fails the first rule, 1500 fails the second,
 * and 50 passes both.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Login
{
    public class DepositViewModelValidator : MobileValidatorBase<IDepositViewModel>
    {
        public DepositViewModelValidator(decimal minValue, decimal maxValue)
        {
            AddRule(nameof(IDepositViewModel.Value), model =>
            {
                return model.Value < minValue
                    ? string.Format(MobileStrings.PleaseUseAnumericValueOver_0, minValue)
                    : null;
            });

            AddRule(nameof(IDepositViewModel.Value), model =>
            {
                return model.Value > maxValue
                    ? string.Format(MobileStrings.PleaseUseAnumericValueLessThan_0, maxValue)
                    : null;
            });

            AddRule(nameof(IDepositViewModel.Value), model => model.Value == 0
                ? null
                : null);
        }
    }
}

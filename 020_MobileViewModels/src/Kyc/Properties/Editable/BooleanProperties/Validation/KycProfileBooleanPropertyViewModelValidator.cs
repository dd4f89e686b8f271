/*
 * Validates a boolean KYC property against one expected value fixed at construction. The single
 * rule on Value returns null when the value matches and the supplied message otherwise; for
 * example, with correctValue true, an unchecked box yields the message.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties.Validation
{
    public class KycProfileBooleanPropertyViewModelValidator :
        Mobile.ViewModels.Validation.MobileValidatorBase<IKycProfileBooleanPropertyViewModel>
    {
        private readonly bool _correctValue;
        private readonly string _errorMessage;

        public KycProfileBooleanPropertyViewModelValidator(bool correctValue, string errorMessage)
        {
            _correctValue = correctValue;
            _errorMessage = errorMessage;
            AddRule(viewmodel => viewmodel.Value, MustHaveCorrectValue);
        }

        private string MustHaveCorrectValue(IKycProfileBooleanPropertyViewModel viewmodel)
        {
            if (_correctValue == viewmodel.Value)
            {
                return null;
            }

            return _errorMessage;
        }
    }
}

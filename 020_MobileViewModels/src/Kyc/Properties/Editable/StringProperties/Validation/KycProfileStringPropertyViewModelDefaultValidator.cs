/*
 * Registers one rule on Value that returns the message given at construction when the text is null
 * or empty, and null otherwise. The wording of the error is therefore chosen by whoever builds the
 * validator.
 */
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.Validation
{
    public class KycProfileStringPropertyViewModelDefaultValidator : MobileValidatorBase<IKycProfileStringPropertyViewModel>
    {

        private readonly string _blankValueError;

        public KycProfileStringPropertyViewModelDefaultValidator(string blankValueError)
        {
            _blankValueError = blankValueError;

            AddRule(nameof(IKycProfileEditablePropertyViewModel<string>.Value), MustNotBeBlank);
        }

        private string MustNotBeBlank(IKycProfileStringPropertyViewModel viewModel)
        {
            if (viewModel.Value.IsNullOrEmpty())
            {
                return _blankValueError;
            }

            return null;
        }
    }
}

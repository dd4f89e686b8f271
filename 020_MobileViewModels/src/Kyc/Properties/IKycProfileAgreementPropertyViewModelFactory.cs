/*
 * Creates the user agreement property view model from the editable boolean properties.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;

namespace Mobile.ViewModels.Kyc.Properties
{
    public interface IKycProfileAgreementPropertyViewModelFactory
    {
        IKycProfileAgreementPropertyViewModel CreateUserAgreement();
    }
}

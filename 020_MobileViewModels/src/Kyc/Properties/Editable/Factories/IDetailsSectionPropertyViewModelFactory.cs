/*
 * Turns a KycDetailsSectionsProperty into a property view model that is typed only as the base
 * property interface.
 */
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    public interface IDetailsSectionPropertyViewModelFactory
    {
        IKycProfilePropertyViewModel Create(KycDetailsSectionsProperty property);
    }
}

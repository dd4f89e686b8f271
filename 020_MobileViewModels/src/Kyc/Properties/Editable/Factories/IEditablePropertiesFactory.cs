/*
 * Factory with one parameterless method for each fixed personal or address field. Every method
 * returns a string property view model except CreateDateOfBirth, which returns a date property
 * whose value is DateTime? rather than string.
 */
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.ViewModels.Kyc.Properties.Editable.Factories
{
    public interface IEditablePropertiesFactory
    {
        IKycProfileStringPropertyViewModel CreateFirstName();
        IKycProfileStringPropertyViewModel CreateLastName();
        IKycProfileStringPropertyViewModel CreatePhone();
        IKycProfileStringPropertyViewModel CreateStreetAddress();
        IKycProfileStringPropertyViewModel CreateCity();
        IKycProfileStringPropertyViewModel CreateZip();
        Properties.Editable.DateTimeProperties.IKycProfileDatePropertyViewModel CreateDateOfBirth();
        IKycProfileStringPropertyViewModel CreateEmail();
    }
}

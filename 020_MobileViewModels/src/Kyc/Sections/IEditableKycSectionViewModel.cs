/*
 * Editable section contract: a flat list of properties, a list of property groups, a continue
 * command and a ContinueToNextSection method that can be called directly.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IEditableKycSectionViewModel : IKycProfileSectionViewModel
    {
        UIThreadCollection<IKycProfilePropertyViewModel> Properties { get; }
        UIThreadCollection<IGroupedPropertiesViewModel> GroupedProperties { get; }
        IMobileCommand ContinueCommand { get; }

        void ContinueToNextSection();
    }
}

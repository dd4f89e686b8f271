/*
 * Creates a state provider for a property view model. The general method takes the base interface,
 * and there is one more method for each kind: date, string, agreement and list. The agreement
 * method gives nonBlankValue no default, so a caller must state which boolean value makes the
 * checkbox count as non-blank.
 */
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;

namespace Mobile.ViewModels.Kyc.Properties.State
{
    public interface IStateProvidersFactory
    {
        /// <summary>
        /// defaultValue is only used for agreements, as the value that counts as filled (checked).
        /// </summary>
        IPropertyStateProvider Create(IKycProfilePropertyViewModel viewModel, bool defaultValue = true);
        IPropertyStateProvider CreateForDateProperty(IKycProfileDatePropertyViewModel viewModel);
        IPropertyStateProvider CreateForStringProperty(IKycProfileStringPropertyViewModel viewModel);
        IPropertyStateProvider CreateForAgreementProperty(IKycProfileAgreementPropertyViewModel viewModel, bool nonBlankValue);
        IPropertyStateProvider CreateForListProperty(IKycProfileListPropertyViewModel viewModel);
    }
}

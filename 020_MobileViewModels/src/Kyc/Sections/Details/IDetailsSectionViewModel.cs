/*
 * An IEditableKycSectionViewModel under its own name, adding no members.
 */
namespace Mobile.ViewModels.Kyc.Sections.Details
{
    public interface IDetailsSectionViewModel : IEditableKycSectionViewModel
    {
    }
}

/*
 * An IEditableKycSectionViewModel under a separate name, adding no members.
 */
namespace Mobile.ViewModels.Kyc.Sections.Questionnaire
{
    public interface IQuestionnaireSectionViewModel : IEditableKycSectionViewModel
    {
    }
}

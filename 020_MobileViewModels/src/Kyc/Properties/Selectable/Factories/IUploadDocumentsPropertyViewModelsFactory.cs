/*
 * Maps a KycFinalSectionProperty to a view model typed for the final section.
 */
using Mobile.Domain.Kyc;
using Mobile.ViewModels.Kyc.Sections.Final;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    public interface IUploadDocumentsPropertyViewModelsFactory
    {
        IFinalSectionPropertyViewModel Create(KycFinalSectionProperty property);
    }
}

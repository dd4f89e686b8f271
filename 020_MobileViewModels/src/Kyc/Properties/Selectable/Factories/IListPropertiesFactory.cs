/*
 * Builds list properties: country has its own typed method, while questionnaire properties go
 * through Create and come back as the non-generic interface.
 */
using Common.Domain.Repositories.Countries;
using Mobile.Domain.Kyc;

namespace Mobile.ViewModels.Kyc.Properties.Selectable.Factories
{
    public interface IListPropertiesFactory
    {
        IKycProfileListPropertyViewModel<ICountry> CreateCountry();
        IKycProfileListPropertyViewModel Create(KycQuestionnaireSectionProperty property);
    }
}

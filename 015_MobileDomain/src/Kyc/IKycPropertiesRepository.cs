/*
 * Declares repositories of Kyc section property enums for the questionnaire, final and details
 * sections, and a query that picks final-section document properties using KycGuiSettings.
 */
using Common.Domain.Repositories.Collections;
using Core.GuiSettings.Kyc;
using System.Collections.Generic;

namespace Mobile.Domain.Kyc
{
    public interface IKycPropertiesRepository
    {
        IRepositoryItems<KycQuestionnaireSectionProperty> QuestionnaireSectionProperties { get; }
        IRepositoryItems<KycFinalSectionProperty> FinalSectionProperties { get; }
        IRepositoryItems<KycDetailsSectionsProperty> DetailsSectionProperties { get; }

        /// <summary>
        /// Unlike the three collections, this result depends on the KycGuiSettings passed in and
        /// comes back as a plain IEnumerable.
        /// </summary>
        IEnumerable<KycFinalSectionProperty> GetKycFinalSectionDocumentsProperties(KycGuiSettings kycGuiSettings);
    }
}

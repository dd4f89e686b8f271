/*
 * Keeps three observable lists of KYC form properties. The first is a fixed list of personal
 * detail fields. The other two, questionnaire questions and final-section entries, are chosen by
 * flags in the per-country section of the KYC GUI settings. The constructor fills the details
 * once, hooks the settings provider's Ready event and starts a first refresh. Each refresh waits
 * for the provider to be ready, reads its settings and rebuilds both flag-driven lists. A new
 * refresh cancels the token of the one before it, which is held in a shared field. Dispose
 * detaches the handler and cancels any refresh that is still waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.ProfileManagement;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Disposables;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Utils;
using Core.GuiSettings.Kyc;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;

namespace Mobile.Domain.Kyc
{
    [Export(InstanceKind.Single, typeof(IKycPropertiesRepository))]
    public class KycPropertiesRepository : IKycPropertiesRepository
    {
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IKycSettingsProvider _settingsProvider;
        /// <summary>
        /// Token of the latest refresh. Every refresh replaces it, and the next refresh or Dispose
        /// cancels it.
        /// </summary>
        private IPrivateCancellationToken _cancellationToken;
        private readonly RepositoryItemsCollection<KycDetailsSectionsProperty> _kycDetailsSectionProperties = new RepositoryItemsCollection<KycDetailsSectionsProperty>(ThreadKind.NotImportant);
        private readonly RepositoryItemsCollection<KycFinalSectionProperty> _kycFinalSectionProperties = new RepositoryItemsCollection<KycFinalSectionProperty>(ThreadKind.NotImportant);
        private readonly RepositoryItemsCollection<KycQuestionnaireSectionProperty> _profileManagementQuestionnaireSectionProperties = new RepositoryItemsCollection<KycQuestionnaireSectionProperty>(ThreadKind.NotImportant);

        /// <summary>
        /// Ready is hooked before the first refresh starts, so a ready signal after this point
        /// still triggers an update. If both run, the later call cancels the earlier call's token.
        /// </summary>
        public KycPropertiesRepository(IKycSettingsProvider settingsProvider, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _kycDetailsSectionProperties.AddRange(GetKycDetailsProperties());
            _settingsProvider = settingsProvider;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _settingsProvider.Ready += SettingsProviderOnReady;
            TryUpdateProperties();
        }

        public IRepositoryItems<KycQuestionnaireSectionProperty> QuestionnaireSectionProperties => _profileManagementQuestionnaireSectionProperties;
        public IRepositoryItems<KycFinalSectionProperty> FinalSectionProperties => _kycFinalSectionProperties;
        public IRepositoryItems<KycDetailsSectionsProperty> DetailsSectionProperties => _kycDetailsSectionProperties;

        /// <summary>
        /// Yields document entries in a fixed order (ID, address, additional), each only when its
        /// flag is on, and can yield nothing. It is public, so callers can get the document part
        /// without UserAgreement.
        /// </summary>
        public IEnumerable<KycFinalSectionProperty> GetKycFinalSectionDocumentsProperties(KycGuiSettings kycGuiSettings)
        {
            if (kycGuiSettings.KycPerCountrySettingsSection.IsIDOrPassportEnabled)
                yield return KycFinalSectionProperty.IdDocument;
            
            if (kycGuiSettings.KycPerCountrySettingsSection.IsProofOfAddressEnabled)
                yield return KycFinalSectionProperty.AddressDocument;

            if (kycGuiSettings.KycPerCountrySettingsSection.IsAdditionalDocumentsEnabled)
                yield return KycFinalSectionProperty.AdditionalDocument;
        }
        
        /// <summary>
        /// A fixed list of eight detail fields, added once in the constructor and never refreshed.
        /// </summary>
        private static IEnumerable<KycDetailsSectionsProperty> GetKycDetailsProperties()
        {
            yield return KycDetailsSectionsProperty.FirstName;
            yield return KycDetailsSectionsProperty.LastName;
            yield return KycDetailsSectionsProperty.DateOfBirth;
            yield return KycDetailsSectionsProperty.Country;
            yield return KycDetailsSectionsProperty.Phone;
            yield return KycDetailsSectionsProperty.StreetAddress;
            yield return KycDetailsSectionsProperty.City;
            yield return KycDetailsSectionsProperty.Zip;
        }

        private void SettingsProviderOnReady()
        {
            TryUpdateProperties();
        }

        /// <summary>
        /// async void, so callers cannot await it. An OperationCanceledException from a run that a
        /// newer one replaced lands in the catch below and is ignored.
        /// </summary>
        private async void TryUpdateProperties()
        {
            try
            {
                // Cancels the previous run's token before replacing it, so an earlier run still
                // waiting on settings is told to stop.
                _cancellationToken?.Cancel();
                _cancellationToken = _privateCancellationTokenFactory.Create();
                
                var settings = await GetKycSettings(_cancellationToken.PublicToken);

                // Both lists are rebuilt from the same settings object, the questionnaire first.
                UpdateQuestionnaireSectionProperties(settings);
                UpdateFinalSectionProperties(settings);
            }
            catch (OperationCanceledException)
            { }
        }

        private void UpdateQuestionnaireSectionProperties(KycGuiSettings settings)
        {
            // Sorted by enum value, so the order in which questions are yielded below does not
            // decide the list order.
            var newItems = GetProfileQuestionnaireProperties(settings)
                .OrderBy(x => x);

            // The list is cleared and refilled instead of merged, so a question whose flag was
            // turned off disappears.
            _profileManagementQuestionnaireSectionProperties.Clear();
            _profileManagementQuestionnaireSectionProperties.AddRange(newItems);
        }

        private void UpdateFinalSectionProperties(KycGuiSettings settings)
        {
            // Unlike the questionnaire list this one is not sorted, so its order stays documents
            // first, then UserAgreement.
            var finalSectionProperties = GetFinalSectionProperties(settings).ToArray();
            
            _kycFinalSectionProperties.Clear();
            _kycFinalSectionProperties.AddRange(finalSectionProperties);
        }

        /// <summary>
        /// Waits for the provider to report ready, then reads Settings. An
        /// OperationCanceledException from the wait propagates to TryUpdateProperties, which
        /// ignores it.
        /// </summary>
        private async Task<KycGuiSettings> GetKycSettings(IPublicCancellationToken cancellationToken)
        {
            await _settingsProvider.ReadyAsync(cancellationToken);
            return _settingsProvider.Settings;
        }

        private IEnumerable<KycFinalSectionProperty> GetFinalSectionProperties(KycGuiSettings kycGuiSettings)
        {
            foreach (var item in GetKycFinalSectionDocumentsProperties(kycGuiSettings))
                yield return item;
            
            // UserAgreement is always added last, so the final list is never empty. With only
            // proof of address enabled it holds AddressDocument, then UserAgreement.
            yield return KycFinalSectionProperty.UserAgreement;
        }

        private IEnumerable<KycQuestionnaireSectionProperty> GetProfileQuestionnaireProperties(KycGuiSettings kycGuiSettings)
        {
            // Asked whatever the settings say. Each question after it appears only when its
            // per-country flag is set, so with only the education-level flag on the list holds two
            // entries.
            yield return KycQuestionnaireSectionProperty.IsUsCitizenForTaxPurpose;

            if (kycGuiSettings.KycPerCountrySettingsSection.IsLevelOfEducationEnabled)
                yield return KycQuestionnaireSectionProperty.LevelOfEducation;

            if (kycGuiSettings.KycPerCountrySettingsSection.IsAnnualIncomeEnabled)
                yield return KycQuestionnaireSectionProperty.AnnualIncome;

            if (kycGuiSettings.KycPerCountrySettingsSection.IsSourceOfIncomeEnabled)
                yield return KycQuestionnaireSectionProperty.SourceOfIncome;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsTotalEstimatedNetWorthEnabled)
                yield return KycQuestionnaireSectionProperty.TotalEstimatedNetWorth;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsEmploymentStatusEnabled)
                yield return KycQuestionnaireSectionProperty.EmploymentStatus;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsEmploymentAreaEnabled)
                yield return KycQuestionnaireSectionProperty.EmploymentArea;
            
            if(kycGuiSettings.KycPerCountrySettingsSection.IsMarginQuestionEnabled)
                yield return KycQuestionnaireSectionProperty.MarginQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsStopOutQuestionEnabled)
                yield return KycQuestionnaireSectionProperty.StopOutQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsLeverageQuestionEnabled)
                yield return KycQuestionnaireSectionProperty.LeverageQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsMaritalStatusEnabled)
                yield return KycQuestionnaireSectionProperty.MaritalStatusQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsAmountOfTradesEnabled)
                yield return KycQuestionnaireSectionProperty.AmountOfTradesQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsPeriodOfExecutionEnabled)
                yield return KycQuestionnaireSectionProperty.PeriodOfExecutionQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsRelevantEducationEnabled)
                yield return KycQuestionnaireSectionProperty.RelevantEducationQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsMaximumVolumeEnabled)
                yield return KycQuestionnaireSectionProperty.MaximumVolumeQuestion;
            
            if(kycGuiSettings.KycPerCountrySettingsSection.IsExpectedDepositEnabled)
                yield return KycQuestionnaireSectionProperty.ExpectedDepositQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsFinancialCommitmentsEnabled)
                yield return KycQuestionnaireSectionProperty.FinancialCommitmentsQuestion;
            
            if(kycGuiSettings.KycPerCountrySettingsSection.IsTradingPurposeEnabled)
                yield return KycQuestionnaireSectionProperty.TradingPurposeQuestion;
            
            if(kycGuiSettings.KycPerCountrySettingsSection.IsRiskLosingEnabled)
                yield return KycQuestionnaireSectionProperty.RiskLosingQuestion;

            if(kycGuiSettings.KycPerCountrySettingsSection.IsHoldInvestmentEnabled)
                yield return KycQuestionnaireSectionProperty.HoldInvestmentQuestion;
        }
        
        /// <summary>
        /// Detaches Ready first so no new refresh starts from the event, then cancels the token of
        /// any refresh still waiting.
        /// </summary>
        public void Dispose()
        {
            _settingsProvider.Ready -= SettingsProviderOnReady;
            _cancellationToken?.Cancel();
        }
    }
}

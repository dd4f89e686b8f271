/*
 * Reports, one read-only boolean per field, whether each part of the KYC profile passes
 * validation, and raises changes through INotifyUpdated. The set is wider than IKycProfile's
 * properties: it also covers stocks experience, nationality and a US tax code, which IKycProfile
 * does not expose. Most names are the field name plus Valid, so a flag such as AnnualIncomeValid
 * sits beside IKycProfile.AnnualIncome.
 */
using Common.Domain.Equality;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfileValidityInformation : INotifyUpdated
    {
        /// <summary>
        /// No flag has a setter, so validity can only be read through this interface, never forced.
        /// </summary>
        bool AmountOfForexTradesLast12MonthsValid { get; }
        bool AmountOfStocksTradesLast12MonthsValid { get; }
        bool AnnualIncomeValid { get; }
        bool AreDerivativeProductsSuitableValid { get; }
        bool AverageValueSizePerTransactionValid { get; }
        bool CityValid { get; }
        bool CountryValid { get; }
        bool DateOfBirthValid { get; }
        bool EmailValid { get; }
        bool EmploymentAreaValid { get; }
        bool EmploymentStatusValid { get; }
        bool FinancialExperienceDetailsValid { get; }
        bool FirstNameValid { get; }
        bool ForexExperienceInYearsValid { get; }
        /// <summary>
        /// IsAppropriatenessTestPassed has no matching property on IKycProfile, so this flag can't
        /// be checked against a single input there.
        /// </summary>
        bool IsAppropriatenessTestPassedValid { get; }
        bool IsFinancialExperienceDeclaredValid { get; }
        bool IsForexExperienceDeclaredValid { get; }
        bool IsStocksExperienceDeclaredValid { get; }
        bool IsUsCitizenForTaxPurposeValid { get; }
        bool LevelOfEducationValid { get; }
        bool NationalityValid { get; }
        bool ObjectiveValid { get; }
        bool PhoneValid { get; }
        bool RiskWarningValid { get; }
        bool RiskWarningAcknowledgedValid { get; }
        bool SourceOfIncomeValid { get; }
        bool StocksExperienceInYearsValid { get; }
        bool StreetAddressValid { get; }
        bool SurnameValid { get; }
        bool TotalEstimatedNetWorthValid { get; }
        /// <summary>
        /// These names drop the Question suffix that IKycProfile uses, as MaritalStatusValid
        /// against MaritalStatusQuestion.
        /// </summary>
        bool MaritalStatusValid { get; }
        bool AmountOfTradesValid { get; }
        bool PeriodOfExecutionValid { get; }
        bool RelevantEducationValid { get; }
        bool MaximumVolumeValid { get; }
        bool ExpectedDepositValid { get; }
        bool UserAgreementValid { get; }
        /// <summary>
        /// IKycProfile carries only IsUsCitizenForTaxPurpose and no tax code property, so this flag
        /// has no direct counterpart.
        /// </summary>
        bool UsTaxCodeValid { get; }
        bool ZipValid { get; }
        bool EmploymentAreaDetailsValid { get; }
        bool DesiredAccountLeverageValid { get; }
        bool ExperienceInForexValid { get; }
        bool ExperienceDeclaredValid { get; }
        /// <summary>
        /// Here the suffix is kept where IKycProfile has it, as CryptoExchangeQuestionValid;
        /// CryptoExperienceValid and FinancialInstrumentExperienceValid follow IKycProfile names
        /// without it.
        /// </summary>
        bool CryptoExchangeQuestionValid { get; }
        bool CryptoExperienceValid { get; }
        bool CryptoUnitQuestionValid { get; }
        bool FinancialInstrumentExperienceValid { get; }
        bool LeverageQuestionValid { get; }
        bool MarginQuestionValid { get; }
        bool StopOutQuestionValid { get; }
        /// <summary>
        /// These four drop the suffix again, set beside FinancialCommitmentsQuestion,
        /// TradingPurposeQuestion, RiskLosingQuestion and HoldInvestmentQuestion.
        /// </summary>
        bool FinancialCommitmentsValid { get; }
        bool TradingPurposeValid { get; }
        bool RiskLosingValid { get; }
        bool HoldInvestmentValid { get; }
    }
}

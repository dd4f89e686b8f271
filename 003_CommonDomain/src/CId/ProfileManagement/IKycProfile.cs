/*
 * Describes the editable KYC profile as settable properties: personal and contact details, plus
 * answers to a set of suitability questions. Most answers are typed as interfaces or enums from
 * the ProfileManagement namespaces, so each question carries its own value type. It extends
 * INotifyUpdated so observers can learn of changes.
 */
using Common.Domain.Equality;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Repositories.Countries;
using System;
using Common.Domain.CId.Account;


namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfile : INotifyUpdated
    {
        /// <summary>
        /// Nullable, unlike UserAgreement, so readers must handle null as well as true and false.
        /// </summary>
        bool? IsUsCitizenForTaxPurpose { get; set; }
        ILevelOfEducation LevelOfEducation { get; set; }
        IAnnualIncome AnnualIncome { get; set; }
        /// <summary>
        /// Nullable enum, so readers must check HasValue before using the value.
        /// </summary>
        SourceOfIncome? SourceOfIncome { get; set; }
        ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }
        IEmploymentStatus EmploymentStatus { get; set; }
        IEmploymentArea EmploymentArea { get; set; }
        IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }
        IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }
        /// <summary>
        /// Typed as ElteFenExperienceInYears rather than an interface wrapper like most answers
        /// above.
        /// </summary>
        ElteFenExperienceInYears ForexExperienceInYears { get; set; }
        IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }
        IMarginQuestion MarginQuestion { get; set; }
        IStopOutQuestion StopOutQuestion { get; set; }
        ILeverageQuestion LeverageQuestion { get; set; }
        ICryptoExperience CryptoExperience { get; set; }
        ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }
        ICryptoUnitQuestion CryptoUnitQuestion { get; set; }
        IMaritalStatusQuestion MaritalStatusQuestion { get; set; }
        IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }
        IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }
        IRelevantEducationQuestion RelevantEducationQuestion { get; set; }
        IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }
        IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }
        IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }
        ITradingPurposeQuestion TradingPurposeQuestion { get; set; }
        IRiskLosingQuestion RiskLosingQuestion { get; set; }
        IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        string City { get; set; }
        ICountry Country { get; set; }
        /// <summary>
        /// Nullable, so the profile can hold no date of birth at all.
        /// </summary>
        DateTime? DateOfBirth { get; set; }
        string Email { get; set; }
        string FirstName { get; set; }
        string Phone { get; set; }
        /// <summary>
        /// The only member without a setter, so Status can be read but not set through this
        /// interface.
        /// </summary>
        Status Status { get; }
        string StreetAddress { get; set; }
        string Surname { get; set; }
        bool UserAgreement { get; set; }
        string Zip { get; set; }
        bool SkipDocumentsIsAvailable { get; set; }
        /// <summary>
        /// Nullable, so it may be absent whatever SkipDocumentsIsAvailable says.
        /// </summary>
        DateTime? SkipKycDocumentsTimestamp { get; set; }
        /// <summary>
        /// A non-nullable long, so it always holds a value, zero by default.
        /// </summary>
        long RegionId { get; set; }
    }
}

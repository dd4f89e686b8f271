/*
 * Holds one customer's KYC answers and personal details as plain settable properties, with an
 * Updated event that fires only when UpdateFrom copies a whole profile in. A repository can keep
 * one long-lived instance and refresh it in place from newly translated profiles. Anything holding
 * that instance then sees the new values and is notified once per refresh. Setting a single
 * property directly raises no event.
 */
using System;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.Repositories.Countries;
using Core.Framework.Extension.Extensions;
using IUpdatable = Common.Domain.Equality.IUpdatable<Common.Domain.CId.ProfileManagement.IKycProfile>;
using IKycProfile = Common.Domain.CId.ProfileManagement.IKycProfile;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// The class declares no constructor or initializers, so a new instance has every reference and
    /// nullable property null, every bool false and RegionId zero.
    /// </summary>
    public class KycProfile : IKycProfile
    {
        /// <summary>
        /// Raised from UpdateFrom after all properties are assigned, never from the individual
        /// setters.
        /// </summary>
        public event Action Updated;

        public ILevelOfEducation LevelOfEducation { get; set; }

        public IAnnualIncome AnnualIncome { get; set; }

        /// <summary>
        /// SourceOfIncome, DateOfBirth and IsUsCitizenForTaxPurpose are nullable value types, so
        /// they can hold no value, while UserAgreement, SkipDocumentsIsAvailable and RegionId
        /// always hold one.
        /// </summary>
        public SourceOfIncome? SourceOfIncome { get; set; }

        public ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }

        public IEmploymentStatus EmploymentStatus { get; set; }

        public IEmploymentArea EmploymentArea { get; set; }

        public IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }

        public IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }

        public ElteFenExperienceInYears ForexExperienceInYears { get; set; }

        public IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }

        public IMarginQuestion MarginQuestion { get; set; }

        public IStopOutQuestion StopOutQuestion { get; set; }

        public ILeverageQuestion LeverageQuestion { get; set; }

        public ICryptoExperience CryptoExperience { get; set; }

        public ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }

        public ICryptoUnitQuestion CryptoUnitQuestion { get; set; }

        public IMaritalStatusQuestion MaritalStatusQuestion { get; set; }

        public IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }

        public IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }

        public IRelevantEducationQuestion RelevantEducationQuestion { get; set; }

        public IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }

        public IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }

        public IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }

        public ITradingPurposeQuestion TradingPurposeQuestion { get; set; }

        public IRiskLosingQuestion RiskLosingQuestion { get; set; }

        public IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        /// <summary>
        /// The personal details follow the questionnaire answers; the strings may be null, as
        /// nothing here checks or trims them.
        /// </summary>
        public string City { get; set; }

        public ICountry Country { get; set; }

        public DateTime? DateOfBirth { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public bool? IsUsCitizenForTaxPurpose { get; set; }

        public string Phone { get; set; }

        public Status Status { get; set; }

        public string StreetAddress { get; set; }

        public string Surname { get; set; }

        public string UsTaxCode { get; set; }

        public bool UserAgreement { get; set; }

        public string Zip { get; set; }

	    public bool SkipDocumentsIsAvailable { get; set; }

        /// <summary>
        /// Nullable, so it stays empty when the source profile has no timestamp; UpdateFrom copies
        /// a null as it is.
        /// </summary>
        public DateTime? SkipKycDocumentsTimestamp { get; set; }
        
        public long RegionId { get; set; }
	    
        /// <summary>
        /// Copies every property from the other profile. A property added to the class must also be copied here or it will
        /// not follow server updates.
        /// </summary>
        public void UpdateFrom(KycProfile other)
        {
            // other must not be null, since the first read would throw a NullReferenceException.
            // Interface-typed answers are copied by reference, so afterwards both profiles point
            // to the same answer objects.
            LevelOfEducation = other.LevelOfEducation;
            AnnualIncome = other.AnnualIncome;
            SourceOfIncome = other.SourceOfIncome;
            TotalEstimatedNetWorth = other.TotalEstimatedNetWorth;
            EmploymentStatus = other.EmploymentStatus;
            EmploymentArea = other.EmploymentArea;
            AmountOfForexTradesLast12Months = other.AmountOfForexTradesLast12Months;
            AreDerivativeProductsSuitable = other.AreDerivativeProductsSuitable;
            ForexExperienceInYears = other.ForexExperienceInYears;
            FinancialInstrumentExperience = other.FinancialInstrumentExperience;
            MarginQuestion = other.MarginQuestion;
            StopOutQuestion = other.StopOutQuestion;
            LeverageQuestion = other.LeverageQuestion;
            CryptoExperience = other.CryptoExperience;
            CryptoExchangeQuestion = other.CryptoExchangeQuestion;
            CryptoUnitQuestion = other.CryptoUnitQuestion;
            MaritalStatusQuestion = other.MaritalStatusQuestion;
            // PeriodOfExecutionQuestion is copied before AmountOfTradesQuestion, unlike the
            // declaration order; each assignment is independent, so the order has no effect.
            PeriodOfExecutionQuestion = other.PeriodOfExecutionQuestion;
            AmountOfTradesQuestion = other.AmountOfTradesQuestion;
            RelevantEducationQuestion = other.RelevantEducationQuestion;
            MaximumVolumeQuestion = other.MaximumVolumeQuestion;
            ExpectedDepositQuestion = other.ExpectedDepositQuestion;
            FinancialCommitmentsQuestion = other.FinancialCommitmentsQuestion;
            TradingPurposeQuestion = other.TradingPurposeQuestion;
            RiskLosingQuestion = other.RiskLosingQuestion;
            HoldInvestmentQuestion = other.HoldInvestmentQuestion;
            City = other.City;
            Country = other.Country;
            DateOfBirth = other.DateOfBirth;
            Email = other.Email;
            FirstName = other.FirstName;
            IsUsCitizenForTaxPurpose = other.IsUsCitizenForTaxPurpose;
            UsTaxCode = other.UsTaxCode;
            Phone = other.Phone;
            Status = other.Status;
            StreetAddress = other.StreetAddress;
            Surname = other.Surname;
            UserAgreement = other.UserAgreement;
            Zip = other.Zip;
            SkipDocumentsIsAvailable = other.SkipDocumentsIsAvailable;
            SkipKycDocumentsTimestamp = other.SkipKycDocumentsTimestamp;
            // RegionId and SkipDocumentsIsAvailable are plain value types, so these copies
            // overwrite with zero or false when the source never set them.
            RegionId = other.RegionId;
            // Raised once after every assignment, so a handler reading the profile sees the
            // complete new state rather than a mix of old and new values.
            Updated.Raise();
        }
    }
}

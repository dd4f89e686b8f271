/*
 * Holds one boolean per KYC profile field, each saying whether that field's current value is
 * considered valid, and lets a whole set of flags be replaced in one step. UpdateFrom copies every
 * flag from another IKycProfileValidityInformation, then raises Updated once, so subscribers are
 * notified only after the full set has been overwritten rather than once per field. The properties
 * can also be set one by one from outside.
 */
using System;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Equality;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// A mutable holder whose flags all start as false, the bool default, until UpdateFrom or a
    /// setter assigns them.
    /// </summary>
    public class KycProfileValidityInformation : IKycProfileValidityInformation
    {
        /// <summary>
        /// Overwrites this instance's flags with the values from other, one field at a time. After
        /// the call, each property here equals the matching property of other at the moment it was
        /// copied. The source is only read and is not kept, so later changes to other do not show
        /// up here.
        /// </summary>
        public void UpdateFrom(IKycProfileValidityInformation other)
        {
            // other is dereferenced straight away, so passing null throws NullReferenceException
            // on this first copy, before any flag changes and without raising Updated.
            AmountOfForexTradesLast12MonthsValid = other.AmountOfForexTradesLast12MonthsValid;
            AmountOfStocksTradesLast12MonthsValid = other.AmountOfStocksTradesLast12MonthsValid;
            AnnualIncomeValid = other.AnnualIncomeValid;
            AreDerivativeProductsSuitableValid = other.AreDerivativeProductsSuitableValid;
            AverageValueSizePerTransactionValid = other.AverageValueSizePerTransactionValid;
            CityValid = other.CityValid;
            CountryValid = other.CountryValid;
            DateOfBirthValid = other.DateOfBirthValid;
            EmailValid = other.EmailValid;
            EmploymentAreaValid = other.EmploymentAreaValid;
            EmploymentStatusValid = other.EmploymentStatusValid;
            FinancialExperienceDetailsValid = other.FinancialExperienceDetailsValid;
            FirstNameValid = other.FirstNameValid;
            ForexExperienceInYearsValid = other.ForexExperienceInYearsValid;
            IsAppropriatenessTestPassedValid = other.IsAppropriatenessTestPassedValid;
            IsFinancialExperienceDeclaredValid = other.IsFinancialExperienceDeclaredValid;
            IsForexExperienceDeclaredValid = other.IsForexExperienceDeclaredValid;
            IsStocksExperienceDeclaredValid = other.IsStocksExperienceDeclaredValid;
            IsUsCitizenForTaxPurposeValid = other.IsUsCitizenForTaxPurposeValid;
            LevelOfEducationValid = other.LevelOfEducationValid;
            NationalityValid = other.NationalityValid;
            ObjectiveValid = other.ObjectiveValid;
            PhoneValid = other.PhoneValid;
            RiskWarningValid = other.RiskWarningValid;
            RiskWarningAcknowledgedValid = other.RiskWarningAcknowledgedValid;
            SourceOfIncomeValid = other.SourceOfIncomeValid;
            StocksExperienceInYearsValid = other.StocksExperienceInYearsValid;
            StreetAddressValid = other.StreetAddressValid;
            SurnameValid = other.SurnameValid;
            TotalEstimatedNetWorthValid = other.TotalEstimatedNetWorthValid;
            UserAgreementValid = other.UserAgreementValid;
            UsTaxCodeValid = other.UsTaxCodeValid;
            ZipValid = other.ZipValid;
            // The assignments follow the same order as the property declarations below. A new flag
            // needs both a property and a copy line here, or UpdateFrom leaves it at its previous
            // value.
            EmploymentAreaDetailsValid = other.EmploymentAreaDetailsValid;
            DesiredAccountLeverageValid = other.DesiredAccountLeverageValid;
            ExperienceInForexValid = other.ExperienceInForexValid;
            ExperienceDeclaredValid = other.ExperienceDeclaredValid;
            CryptoExchangeQuestionValid = other.CryptoExchangeQuestionValid;
            CryptoExperienceValid = other.CryptoExperienceValid;
            CryptoUnitQuestionValid = other.CryptoUnitQuestionValid;
            FinancialInstrumentExperienceValid = other.FinancialInstrumentExperienceValid;
            LeverageQuestionValid = other.LeverageQuestionValid;
            MarginQuestionValid = other.MarginQuestionValid;
            StopOutQuestionValid = other.StopOutQuestionValid;
            MaritalStatusValid = other.MaritalStatusValid;
            AmountOfTradesValid = other.AmountOfTradesValid;
            PeriodOfExecutionValid = other.PeriodOfExecutionValid;
            RelevantEducationValid = other.RelevantEducationValid;
            MaximumVolumeValid = other.MaximumVolumeValid;
            ExpectedDepositValid = other.ExpectedDepositValid;
            FinancialCommitmentsValid = other.FinancialCommitmentsValid;
            TradingPurposeValid = other.TradingPurposeValid;
            RiskLosingValid = other.RiskLosingValid;
            HoldInvestmentValid = other.HoldInvestmentValid;
            // Raised only after all copies finish, so a handler that reads several flags sees the
            // complete new set. It is raised on every UpdateFrom call, even when every copied flag
            // equals its previous value, because nothing is compared before notifying.
            Updated.Raise();
        }

        /// <summary>
        /// Has no arguments, so handlers read the new flags from this instance. Only UpdateFrom
        /// raises it; the individual property setters do not.
        /// </summary>
        public event Action Updated;

        /// <summary>
        /// Plain auto-properties with no checks or notification of their own. Setting one directly
        /// changes only that flag and does not raise Updated.
        /// </summary>
        public bool AmountOfForexTradesLast12MonthsValid { get; set; }
        public bool AmountOfStocksTradesLast12MonthsValid { get; set; }
        public bool AnnualIncomeValid { get; set; }
        public bool AreDerivativeProductsSuitableValid { get; set; }
        public bool AverageValueSizePerTransactionValid { get; set; }
        public bool CityValid { get; set; }
        public bool CountryValid { get; set; }
        public bool DateOfBirthValid { get; set; }
        public bool EmailValid { get; set; }
        public bool EmploymentAreaValid { get; set; }
        public bool EmploymentStatusValid { get; set; }
        public bool FinancialExperienceDetailsValid { get; set; }
        public bool FirstNameValid { get; set; }
        public bool ForexExperienceInYearsValid { get; set; }
        public bool IsAppropriatenessTestPassedValid { get; set; }
        public bool IsFinancialExperienceDeclaredValid { get; set; }
        public bool IsForexExperienceDeclaredValid { get; set; }
        public bool IsStocksExperienceDeclaredValid { get; set; }
        public bool IsUsCitizenForTaxPurposeValid { get; set; }
        public bool LevelOfEducationValid { get; set; }
        public bool NationalityValid { get; set; }
        public bool ObjectiveValid { get; set; }
        public bool PhoneValid { get; set; }
        public bool RiskWarningValid { get; set; }
        public bool RiskWarningAcknowledgedValid { get; set; }
        public bool SourceOfIncomeValid { get; set; }
        public bool StocksExperienceInYearsValid { get; set; }
        public bool StreetAddressValid { get; set; }
        public bool SurnameValid { get; set; }
        public bool TotalEstimatedNetWorthValid { get; set; }
        public bool UserAgreementValid { get; set; }
        public bool UsTaxCodeValid { get; set; }
        public bool ZipValid { get; set; }
        public bool EmploymentAreaDetailsValid { get; set; }
        public bool DesiredAccountLeverageValid { get; set; }
        public bool ExperienceInForexValid { get; set; }
        public bool ExperienceDeclaredValid { get; set; }
        public bool CryptoExchangeQuestionValid { get; set; }
        public bool CryptoExperienceValid { get; set; }
        public bool CryptoUnitQuestionValid { get; set; }
        public bool FinancialInstrumentExperienceValid { get; set; }
        public bool LeverageQuestionValid { get; set; }
        public bool MarginQuestionValid { get; set; }
        public bool StopOutQuestionValid { get; set; }
        public bool MaritalStatusValid { get; set; }
        public bool AmountOfTradesValid { get; set; }
        public bool PeriodOfExecutionValid { get; set; }
        public bool RelevantEducationValid { get; set; }
        public bool MaximumVolumeValid { get; set; }
        public bool ExpectedDepositValid { get; set; }
        public bool FinancialCommitmentsValid { get; set; }
        public bool TradingPurposeValid { get; set; }
        public bool RiskLosingValid { get; set; }
        public bool HoldInvestmentValid { get; set; }
    }
}

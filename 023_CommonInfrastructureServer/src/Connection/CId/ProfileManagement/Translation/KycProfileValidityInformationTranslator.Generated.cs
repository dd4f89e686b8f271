/*
 * Copies the per-field validity flags carried on a ProtoCIDPellaroKyc message into a
 * KycProfileValidityInformation object. It reads the same message type that KycProfileTranslator
 * converts, but only its Valid flags, never the answers themselves, and it keeps no state.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement.Translation
{
	/// <summary>
	/// Registered under ProfileManagement as the single shared
	/// IKycProfileValidityInformationTranslator. It has no fields, so concurrent calls share
	/// nothing.
	/// </summary>
	[Export(InstanceKind.Single, "ProfileManagement", typeof(IKycProfileValidityInformationTranslator))]
	public class KycProfileValidityInformationTranslator : IKycProfileValidityInformationTranslator
	{

        /// <summary>
        /// The mapping goes one way only, with no ToProto. Each domain flag takes its proto
        /// counterpart unchanged, and SOQuestionValid to StopOutQuestionValid is the one renamed
        /// pair. A null proto throws NullReferenceException on the first property read.
        /// </summary>
        public KycProfileValidityInformation ToDomain(ProtoCIDPellaroKyc proto)
        {
            // Some of these flags cover fields that KycProfileTranslator does not map, such as the
            // stocks-experience, objective, risk-warning and desired-leverage flags. Adding a
            // profile field may therefore require changes in both translators.
            return new KycProfileValidityInformation
            {
                DateOfBirthValid = proto.DateOfBirthValid,
                CityValid = proto.CityValid,
                AmountOfStocksTradesLast12MonthsValid = proto.AmountOfStocksTradesLast12MonthsValid,
                EmploymentAreaValid = proto.EmploymentAreaValid,
                ForexExperienceInYearsValid = proto.ForexExperienceInYearsValid,
                EmploymentStatusValid = proto.EmploymentStatusValid,
                CountryValid = proto.CountryValid,
                FirstNameValid = proto.FirstNameValid,
                IsFinancialExperienceDeclaredValid = proto.IsFinancialExperienceDeclaredValid,
                IsAppropriatenessTestPassedValid = proto.IsAppropriatenessTestPassedValid,
                AmountOfForexTradesLast12MonthsValid = proto.AmountOfForexTradesLast12MonthsValid,
                ZipValid = proto.ZipValid,
                SurnameValid = proto.SurnameValid,
                RiskWarningValid = proto.RiskWarningValid,
                IsForexExperienceDeclaredValid = proto.IsForexExperienceDeclaredValid,
                LevelOfEducationValid = proto.LevelOfEducationValid,
                ObjectiveValid = proto.ObjectiveValid,
                RiskWarningAcknowledgedValid = proto.RiskWarningAcknowledgedValid,
                IsStocksExperienceDeclaredValid = proto.IsStocksExperienceDeclaredValid,
                StreetAddressValid = proto.StreetAddressValid,
                IsUsCitizenForTaxPurposeValid = proto.IsUsCitizenForTaxPurposeValid,
                AnnualIncomeValid = proto.AnnualIncomeValid,
                SourceOfIncomeValid = proto.SourceOfIncomeValid,
                AverageValueSizePerTransactionValid = proto.AverageValueSizePerTransactionValid,
                AreDerivativeProductsSuitableValid = proto.AreDerivativeProductsSuitableValid,
                PhoneValid = proto.PhoneValid,
                UsTaxCodeValid = proto.UsTaxCodeValid,
                StocksExperienceInYearsValid = proto.StocksExperienceInYearsValid,
                UserAgreementValid = proto.UserAgreementValid,
                FinancialExperienceDetailsValid = proto.FinancialExperienceDetailsValid,
                EmailValid = proto.EmailValid,
                TotalEstimatedNetWorthValid = proto.TotalEstimatedNetWorthValid,
                EmploymentAreaDetailsValid = proto.EmploymentAreaDetailsValid,
                DesiredAccountLeverageValid = proto.DesiredAccountLeverageValid,
                ExperienceInForexValid = proto.ExperienceInForexValid,
                ExperienceDeclaredValid = proto.ExperienceDeclaredValid,
                CryptoExchangeQuestionValid = proto.CryptoExchangeQuestionValid,
                CryptoExperienceValid = proto.CryptoExperienceValid,
                CryptoUnitQuestionValid = proto.CryptoUnitQuestionValid,
                FinancialInstrumentExperienceValid = proto.FinancialInstrumentExperienceValid,
                LeverageQuestionValid = proto.LeverageQuestionValid,
                MarginQuestionValid = proto.MarginQuestionValid,
                StopOutQuestionValid = proto.SOQuestionValid,
                MaritalStatusValid = proto.MaritalStatusValid,
                RelevantEducationValid = proto.RelevantEducationValid,
                MaximumVolumeValid = proto.MaximumVolumeValid,
                ExpectedDepositValid = proto.ExpectedDepositValid,
                FinancialCommitmentsValid = proto.FinancialCommitmentsValid,
                TradingPurposeValid = proto.TradingPurposeValid,
                RiskLosingValid = proto.RiskLosingValid,
                HoldInvestmentValid = proto.HoldInvestmentValid,
                AmountOfTradesValid = proto.AmountOfTradesValid,
                PeriodOfExecutionValid = proto.PeriodOfExecutionValid
            };
        }
	}
}

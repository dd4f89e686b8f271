/*
 * Builds a KYC update request that holds only the fields that differ between an original and a
 * modified profile. Calculate starts from a request carrying just the plant id and broker name and
 * copies each compared field whose value changed. It then asks the request's ShouldSerialize
 * methods whether any optional field ended up set. The request and that flag are returned together
 * as UpdateKycRequestCalculationResult, and KycStorage.UpdateKycAsync uses them to choose between
 * sending the request and completing at once with success.
 */
using Core.Connection.Protobuf.CId.Messages;
using Common.Domain.Parameters;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    /// <summary>
    /// Registered as a single shared instance. Calculate builds its request in a local variable and
    /// stores nothing on the instance, so separate calls do not share request state.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IUpdateKycRequestCalculator))]
    public class UpdateKycRequestCalculator : IUpdateKycRequestCalculator
    {
        /// <summary>
        /// Used only for the broker name; the plant id is passed in as an argument instead.
        /// </summary>
        private readonly IServerParametersService _serverParametersService;

        public UpdateKycRequestCalculator(IServerParametersService serverParametersService)
        {
            _serverParametersService = serverParametersService;
        }

        /// <summary>
        /// original and modified must both be non-null, since every comparison reads both; neither
        /// one is changed. Fields are compared one at a time with !=, so the result depends only on
        /// per-field equality and not on object identity. Passing the same object twice yields a
        /// request with no changed fields and hasChanges false.
        /// </summary>
        public UpdateKycRequestCalculationResult Calculate(string plantId, ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified)
        {
            // Only the identity fields are set up front. Every other optional field stays unset,
            // so a field that does not differ is left out of the request instead of being sent
            // with its old value.
            ProtoCIDPellaroKycUpdateUserReq updateRequest = new ProtoCIDPellaroKycUpdateUserReq { PlantId = plantId, BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName };

            // Each block below follows the same pattern. If AmountOfForexTradesLast12Months is
            // equal on both sides, the request field stays unset and its ShouldSerialize check
            // stays false. If the values differ, the modified value is assigned and that check
            // becomes true.
            if (original.AmountOfForexTradesLast12Months != modified.AmountOfForexTradesLast12Months)
            {
                updateRequest.AmountOfForexTradesLast12Months = modified.AmountOfForexTradesLast12Months;
            }

            // The order of the blocks does not matter: each one writes a different request field
            // and none reads another.
            if (original.Email != modified.Email)
            {
                updateRequest.Email = modified.Email;
            }

            if (original.AnnualIncome != modified.AnnualIncome)
            {
                updateRequest.AnnualIncome = modified.AnnualIncome;
            }

            if (original.AreDerivativeProductsSuitable != modified.AreDerivativeProductsSuitable)
            {
                updateRequest.AreDerivativeProductsSuitable = modified.AreDerivativeProductsSuitable;
            }

            if (original.City != modified.City)
            {
                updateRequest.City = modified.City;
            }

            if (original.Country != modified.Country)
            {
                updateRequest.Country = modified.Country;
            }

            if (original.DateOfBirth != modified.DateOfBirth)
            {
                updateRequest.DateOfBirth = modified.DateOfBirth;
            }

            if (original.EmploymentArea != modified.EmploymentArea)
            {
                updateRequest.EmploymentArea = modified.EmploymentArea;
            }

            if (original.EmploymentStatus != modified.EmploymentStatus)
            {
                updateRequest.EmploymentStatus = modified.EmploymentStatus;
            }

            if (original.FirstName != modified.FirstName)
            {
                updateRequest.FirstName = modified.FirstName;
            }

            if (original.ForexExperienceInYears != modified.ForexExperienceInYears)
            {
                updateRequest.ForexExperienceInYears = modified.ForexExperienceInYears;
            }

            // Only the two end states are compared. A value that was edited and then restored to
            // what original holds produces no entry, because edits in between are not visible
            // here.
            if (original.IsAppropriatenessTestPassed != modified.IsAppropriatenessTestPassed)
            {
                updateRequest.IsAppropriatenessTestPassed = modified.IsAppropriatenessTestPassed;
            }

            if (original.IsUsCitizenForTaxPurpose != modified.IsUsCitizenForTaxPurpose)
            {
                updateRequest.IsUsCitizenForTaxPurpose = modified.IsUsCitizenForTaxPurpose;
            }

            if (original.LevelOfEducation != modified.LevelOfEducation)
            {
                updateRequest.LevelOfEducation = modified.LevelOfEducation;
            }

            if (original.Nationality != modified.Nationality)
            {
                updateRequest.Nationality = modified.Nationality;
            }

            if (original.Objective != modified.Objective)
            {
                updateRequest.Objective = modified.Objective;
            }

            if (original.Phone != modified.Phone)
            {
                updateRequest.Phone = modified.Phone;
            }

            if (original.RiskWarning != modified.RiskWarning)
            {
                updateRequest.RiskWarning = modified.RiskWarning;
            }

            // RiskWarning and RiskWarningAcknowledged are compared separately, so a change to only
            // one of them sends only that one.
            if (original.RiskWarningAcknowledged != modified.RiskWarningAcknowledged)
            {
                updateRequest.RiskWarningAcknowledged = modified.RiskWarningAcknowledged;
            }

            if (original.SourceOfIncome != modified.SourceOfIncome)
            {
                updateRequest.SourceOfIncome = modified.SourceOfIncome;
            }

            if (original.StreetAddress != modified.StreetAddress)
            {
                updateRequest.StreetAddress = modified.StreetAddress;
            }

            if (original.Surname != modified.Surname)
            {
                updateRequest.Surname = modified.Surname;
            }

            if (original.TotalEstimatedNetWorth != modified.TotalEstimatedNetWorth)
            {
                updateRequest.TotalEstimatedNetWorth = modified.TotalEstimatedNetWorth;
            }

            if (original.UserAgreement != modified.UserAgreement)
            {
                updateRequest.UserAgreement = modified.UserAgreement;
            }

            if (original.Zip != modified.Zip)
            {
                updateRequest.Zip = modified.Zip;
            }

            if (original.CryptoExchangeQuestion != modified.CryptoExchangeQuestion)
            {
                updateRequest.CryptoExchangeQuestion = modified.CryptoExchangeQuestion;
            }

            if (original.CryptoExperience != modified.CryptoExperience)
            {
                updateRequest.CryptoExperience = modified.CryptoExperience;
            }

            if (original.CryptoUnitQuestion != modified.CryptoUnitQuestion)
            {
                updateRequest.CryptoUnitQuestion = modified.CryptoUnitQuestion;
            }

            if (original.MarginQuestion != modified.MarginQuestion)
            {
                updateRequest.MarginQuestion = modified.MarginQuestion;
            }

            if (original.SOQuestion != modified.SOQuestion)
            {
                updateRequest.SOQuestion = modified.SOQuestion;
            }

            if (original.LeverageQuestion != modified.LeverageQuestion)
            {
                updateRequest.LeverageQuestion = modified.LeverageQuestion;
            }

            if (original.FinancialInstrumentExperience != modified.FinancialInstrumentExperience)
            {
                updateRequest.FinancialInstrumentExperience = modified.FinancialInstrumentExperience;
            }

            // Profile and request field names match one to one, including the Question suffixes,
            // so each block reads and writes the same name.
            if (original.MaritalStatusQuestion != modified.MaritalStatusQuestion)
            {
                updateRequest.MaritalStatusQuestion = modified.MaritalStatusQuestion;
            }

            if (original.AmountOfTradesQuestion != modified.AmountOfTradesQuestion)
            {
                updateRequest.AmountOfTradesQuestion = modified.AmountOfTradesQuestion;
            }

            if (original.HoldInvestmentQuestion != modified.HoldInvestmentQuestion)
            {
                updateRequest.HoldInvestmentQuestion = modified.HoldInvestmentQuestion;
            }

            if (original.RiskLosingQuestion != modified.RiskLosingQuestion)
            {
                updateRequest.RiskLosingQuestion = modified.RiskLosingQuestion;
            }

            if (original.TradingPurposeQuestion != modified.TradingPurposeQuestion)
            {
                updateRequest.TradingPurposeQuestion = modified.TradingPurposeQuestion;
            }

            if (original.FinancialCommitmentsQuestion != modified.FinancialCommitmentsQuestion)
            {
                updateRequest.FinancialCommitmentsQuestion = modified.FinancialCommitmentsQuestion;
            }

            if (original.ExpectedDepositQuestion != modified.ExpectedDepositQuestion)
            {
                updateRequest.ExpectedDepositQuestion = modified.ExpectedDepositQuestion;
            }

            if (original.MaximumVolumeQuestion != modified.MaximumVolumeQuestion)
            {
                updateRequest.MaximumVolumeQuestion = modified.MaximumVolumeQuestion;
            }

            if (original.RelevantEducationQuestion != modified.RelevantEducationQuestion)
            {
                updateRequest.RelevantEducationQuestion = modified.RelevantEducationQuestion;
            }

            // This is the last compared field. After it, the request holds the identity fields
            // plus exactly the compared fields that differ.
            if (original.PeriodOfExecutionQuestion != modified.PeriodOfExecutionQuestion)
            {
                updateRequest.PeriodOfExecutionQuestion = modified.PeriodOfExecutionQuestion;
            }

            // ORs the request's ShouldSerialize methods and stops at the first one that reports a
            // set value. PlantId and BrokerName are assigned unconditionally but are not in this
            // list, so on their own they never make hasChanges true. For example, if only Zip
            // differs, every check returns false until ShouldSerializeZip returns true, and
            // evaluation stops there. If nothing differs, every call returns false and hasChanges
            // is false.
            bool hasChanges = updateRequest.ShouldSerializeAmountOfForexTradesLast12Months()
                              || updateRequest.ShouldSerializeAmountOfStocksTradesLast12Months()
                              || updateRequest.ShouldSerializeAnnualIncome()
                              || updateRequest.ShouldSerializeAreDerivativeProductsSuitable()
                              || updateRequest.ShouldSerializeAverageValueSizePerTransaction()
                              || updateRequest.ShouldSerializeCity()
                              || updateRequest.ShouldSerializeCountry()
                              || updateRequest.ShouldSerializeDateOfBirth()
                              || updateRequest.ShouldSerializeEmail()
                              || updateRequest.ShouldSerializeEmploymentArea()
                              || updateRequest.ShouldSerializeEmploymentStatus()
                              || updateRequest.ShouldSerializeFinancialExperienceDetails()
                              || updateRequest.ShouldSerializeFirstName()
                              || updateRequest.ShouldSerializeForexExperienceInYears()
                              || updateRequest.ShouldSerializeIsAppropriatenessTestPassed()
                              || updateRequest.ShouldSerializeIsFinancialExperienceDeclared()
                              || updateRequest.ShouldSerializeIsForexExperienceDeclared()
                              || updateRequest.ShouldSerializeIsStocksExperienceDeclared()
                              || updateRequest.ShouldSerializeIsUsCitizenForTaxPurpose()
                              || updateRequest.ShouldSerializeLevelOfEducation()
                              || updateRequest.ShouldSerializeNationality()
                              || updateRequest.ShouldSerializeObjective()
                              || updateRequest.ShouldSerializePhone()
                              || updateRequest.ShouldSerializeRiskWarningAcknowledged()
                              || updateRequest.ShouldSerializeRiskWarning()
                              || updateRequest.ShouldSerializeSourceOfIncome()
                              || updateRequest.ShouldSerializeStocksExperienceInYears()
                              || updateRequest.ShouldSerializeStreetAddress()
                              || updateRequest.ShouldSerializeSurname()
                              || updateRequest.ShouldSerializeTotalEstimatedNetWorth()
                              || updateRequest.ShouldSerializeUsTaxCode()
                              || updateRequest.ShouldSerializeUserAgreement()
                              || updateRequest.ShouldSerializeZip()
                              || updateRequest.ShouldSerializeEmploymentAreaDetails()
                              || updateRequest.ShouldSerializeDesiredAccountLeverage()
                              || updateRequest.ShouldSerializeExperienceInForex()
                              || updateRequest.ShouldSerializeExperienceDeclared()
                              || updateRequest.ShouldSerializeCryptoExperience()
                              || updateRequest.ShouldSerializeCryptoExchangeQuestion()
                              || updateRequest.ShouldSerializeCryptoUnitQuestion()
                              || updateRequest.ShouldSerializeSOQuestion()
                              || updateRequest.ShouldSerializeLeverageQuestion()
                              || updateRequest.ShouldSerializeFinancialInstrumentExperience()
                              || updateRequest.ShouldSerializeMarginQuestion()
                              || updateRequest.ShouldSerializeMaritalStatusQuestion()
                              || updateRequest.ShouldSerializeAmountOfTradesQuestion()
                              || updateRequest.ShouldSerializePeriodOfExecutionQuestion()
                              || updateRequest.ShouldSerializeRelevantEducationQuestion()
                              || updateRequest.ShouldSerializeMaximumVolumeQuestion()
                              || updateRequest.ShouldSerializeExpectedDepositQuestion()
                              || updateRequest.ShouldSerializeFinancialCommitmentsQuestion()
                              || updateRequest.ShouldSerializeTradingPurposeQuestion()
                              || updateRequest.ShouldSerializeRiskLosingQuestion()
                              || updateRequest.ShouldSerializeHoldInvestmentQuestion();

            // The request is returned even when hasChanges is false, so callers must test
            // HasChanges rather than expecting a null request.
            return new UpdateKycRequestCalculationResult(updateRequest, hasChanges);
        }
    }
}

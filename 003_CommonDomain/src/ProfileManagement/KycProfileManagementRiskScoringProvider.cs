/*
 * Turns a KYC profile into one risk score from its twenty-five questionnaire answers, regardless
 * of which questions the country asks; the appropriateness test calls it only after its own
 * unanswered-question check. Every answer goes through the same generic helper, so each property
 * must expose IQuestionnaireEnum of some answer type.
 */
using System;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Container.Attributes;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// The score is the sum of the scores of the answered questions, capped at
    /// KycProfileManagementAppropriatenessTestConstants.MaxScore; an unanswered question adds 0.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileManagementRiskScoringProvider))]
    public class KycProfileManagementRiskScoringProvider : IKycProfileManagementRiskScoringProvider
    {
        public int CalculateScore(IKycProfile kycProfile)
        {
            // Every property is scored whether or not the country asks it; a question left out of
            // this sum never affects the score, and no weights are applied beyond each answer's
            // own Score.
            var score = ScoreOf(kycProfile.LevelOfEducation)
                        + ScoreOf(kycProfile.AnnualIncome)
                        + ScoreOf(kycProfile.TotalEstimatedNetWorth)
                        + ScoreOf(kycProfile.EmploymentStatus)
                        + ScoreOf(kycProfile.EmploymentArea)
                        + ScoreOf(kycProfile.AmountOfForexTradesLast12Months)
                        + ScoreOf(kycProfile.AreDerivativeProductsSuitable)
                        + ScoreOf(kycProfile.ForexExperienceInYears)
                        + ScoreOf(kycProfile.FinancialInstrumentExperience)
                        + ScoreOf(kycProfile.MarginQuestion)
                        + ScoreOf(kycProfile.StopOutQuestion)
                        + ScoreOf(kycProfile.LeverageQuestion)
                        + ScoreOf(kycProfile.CryptoExperience)
                        + ScoreOf(kycProfile.CryptoExchangeQuestion)
                        + ScoreOf(kycProfile.CryptoUnitQuestion)
                        + ScoreOf(kycProfile.MaritalStatusQuestion)
                        + ScoreOf(kycProfile.AmountOfTradesQuestion)
                        + ScoreOf(kycProfile.PeriodOfExecutionQuestion)
                        + ScoreOf(kycProfile.RelevantEducationQuestion)
                        + ScoreOf(kycProfile.MaximumVolumeQuestion)
                        + ScoreOf(kycProfile.ExpectedDepositQuestion)
                        + ScoreOf(kycProfile.FinancialCommitmentsQuestion)
                        + ScoreOf(kycProfile.TradingPurposeQuestion)
                        + ScoreOf(kycProfile.RiskLosingQuestion)
                        + ScoreOf(kycProfile.HoldInvestmentQuestion);

            // Only the top is bounded: a sum above MaxScore comes back as MaxScore, and a sum at
            // or below it is returned unchanged.
            return Math.Min(score, KycProfileManagementAppropriatenessTestConstants.MaxScore);
        }

        /// <summary>
        /// T is inferred from each property's answer type, so one helper serves every question;
        /// null is checked before IsBlank, so a missing answer never throws here.
        /// </summary>
        private static int ScoreOf<T>(IQuestionnaireEnum<T> answer)
        {
            return answer == null || answer.IsBlank ? 0 : answer.Score;
        }
    }
}

/*
 * Decides whether a KYC profile passes the appropriateness test: readiness first, then whether any
 * question the per-country settings ask is still unanswered, and only then a score from the risk
 * scoring provider compared with the barrier. The settings provider serves twice, as the readiness
 * source given to the base class and as the source of which questions are asked.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Container.Attributes;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// Ready with the KYC settings, which tell the questions asked in the client's country. The
    /// test is passed with a score above the barrier; it has no result while it is not ready or
    /// while an asked question is unanswered.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileManagementAppropriatenessTestService))]
    public class KycProfileManagementAppropriatenessTestService : ReadyStatusWrapper, IKycProfileManagementAppropriatenessTestService
    {
        /// <summary>
        /// Settings is read afresh on each check rather than cached here.
        /// </summary>
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IKycProfileManagementRiskScoringProvider _riskScoringProvider;

        public KycProfileManagementAppropriatenessTestService(
            IKycSettingsProvider kycSettingsProvider,
            IKycProfileManagementRiskScoringProvider riskScoringProvider)
            : base(kycSettingsProvider)
        {
            _kycSettingsProvider = kycSettingsProvider;
            _riskScoringProvider = riskScoringProvider;
        }

        /// <summary>
        /// Gives three outcomes: null with score 0 when there is no result, otherwise true or false
        /// with the computed score; a score exactly at the barrier fails, as the comparison is
        /// strict.
        /// </summary>
        public bool? TryPass(IKycProfile kycProfile, out int score)
        {
            score = 0;
            if (!IsReady || HasUnansweredQuestion(kycProfile))
            {
                return null;
            }

            score = _riskScoringProvider.CalculateScore(kycProfile);
            return score > KycProfileManagementAppropriatenessTestConstants.ScoreBarrier;
        }

        private bool HasUnansweredQuestion(IKycProfile kycProfile)
        {
            // Settings may be null; the null-conditional then yields a null section.
            var section = _kycSettingsProvider.Settings?.KycPerCountrySettingsSection;
            if (section == null)
            {
                // With no per-country section no question is treated as asked, so the profile goes
                // straight to scoring.
                return false;
            }

            // The || chain stops at the first asked question left unanswered; a question not
            // listed here never holds the test back, whatever its setting.
            return IsUnanswered(section.IsLevelOfEducationEnabled, kycProfile.LevelOfEducation)
                   || IsUnanswered(section.IsAnnualIncomeEnabled, kycProfile.AnnualIncome)
                   || IsUnanswered(section.IsTotalEstimatedNetWorthEnabled, kycProfile.TotalEstimatedNetWorth)
                   || IsUnanswered(section.IsEmploymentStatusEnabled, kycProfile.EmploymentStatus)
                   || IsUnanswered(section.IsEmploymentAreaEnabled, kycProfile.EmploymentArea)
                   || IsUnanswered(section.IsMaritalStatusEnabled, kycProfile.MaritalStatusQuestion)
                   || IsUnanswered(section.IsTradingPurposeEnabled, kycProfile.TradingPurposeQuestion)
                   || IsUnanswered(section.IsExpectedDepositEnabled, kycProfile.ExpectedDepositQuestion)
                   || IsUnanswered(section.IsFinancialCommitmentsEnabled, kycProfile.FinancialCommitmentsQuestion)
                   || IsUnanswered(section.IsHoldInvestmentEnabled, kycProfile.HoldInvestmentQuestion)
                   || IsUnanswered(section.IsRiskLosingEnabled, kycProfile.RiskLosingQuestion)
                   || IsUnanswered(section.IsRelevantEducationEnabled, kycProfile.RelevantEducationQuestion)
                   || IsUnanswered(section.IsAmountOfTradesEnabled, kycProfile.AmountOfTradesQuestion)
                   || IsUnanswered(section.IsPeriodOfExecutionEnabled, kycProfile.PeriodOfExecutionQuestion)
                   || IsUnanswered(section.IsMaximumVolumeEnabled, kycProfile.MaximumVolumeQuestion)
                   || IsUnanswered(section.IsLeverageQuestionEnabled, kycProfile.LeverageQuestion)
                   || IsUnanswered(section.IsMarginQuestionEnabled, kycProfile.MarginQuestion)
                   || IsUnanswered(section.IsStopOutQuestionEnabled, kycProfile.StopOutQuestion);
        }

        /// <summary>
        /// A question that is not asked never counts, even when blank or null; an asked one counts
        /// when its answer is null or blank.
        /// </summary>
        private static bool IsUnanswered(bool isAsked, IIsBlankProvider answer)
        {
            return isAsked && (answer == null || answer.IsBlank);
        }
    }
}

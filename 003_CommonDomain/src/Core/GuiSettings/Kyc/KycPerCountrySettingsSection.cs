/*
 * A plain holder marked [Serializable], with one on/off switch per item and no logic, so the code
 * that reads the flags decides what each one shows or hides. Every flag is an auto-property that
 * starts false, so a new instance enables nothing.
 */
using System;

namespace Core.GuiSettings.Kyc
{
    /// <summary>
    /// Which profile questions and documents are asked of clients in the broker's country.
    /// </summary>
    [Serializable]
    public class KycPerCountrySettingsSection
    {
        /// <summary>
        /// Each flag stands alone: enabling one question implies nothing about the others, and no
        /// combination is checked here.
        /// </summary>
        public bool IsLevelOfEducationEnabled { get; set; }
        public bool IsAnnualIncomeEnabled { get; set; }
        public bool IsSourceOfIncomeEnabled { get; set; }
        public bool IsTotalEstimatedNetWorthEnabled { get; set; }
        public bool IsEmploymentStatusEnabled { get; set; }
        public bool IsEmploymentAreaEnabled { get; set; }
        public bool IsMaritalStatusEnabled { get; set; }
        public bool IsTradingPurposeEnabled { get; set; }
        public bool IsExpectedDepositEnabled { get; set; }
        public bool IsFinancialCommitmentsEnabled { get; set; }
        public bool IsHoldInvestmentEnabled { get; set; }
        public bool IsRiskLosingEnabled { get; set; }
        public bool IsRelevantEducationEnabled { get; set; }
        public bool IsAmountOfTradesEnabled { get; set; }
        public bool IsPeriodOfExecutionEnabled { get; set; }
        public bool IsMaximumVolumeEnabled { get; set; }
        public bool IsLeverageQuestionEnabled { get; set; }
        public bool IsMarginQuestionEnabled { get; set; }
        public bool IsStopOutQuestionEnabled { get; set; }
        /// <summary>
        /// From here on the flags name documents rather than profile questions, and they are stored
        /// the same way.
        /// </summary>
        public bool IsIDOrPassportEnabled { get; set; }
        public bool IsProofOfAddressEnabled { get; set; }
        public bool IsAdditionalDocumentsEnabled { get; set; }
        public bool IsDepositWhenStatusSubmittedEnabled { get; set; }
    }
}

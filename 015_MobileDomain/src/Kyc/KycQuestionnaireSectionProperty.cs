/*
 * Lists twenty questionnaire items, from IsUsCitizenForTaxPurpose (0) to HoldInvestmentQuestion
 * (19). Values follow declaration order, so inserting a member shifts every later value; this
 * matters wherever values are stored as numbers.
 */
namespace Mobile.Domain.Kyc
{
    public enum KycQuestionnaireSectionProperty
    {
        IsUsCitizenForTaxPurpose,
        MaritalStatusQuestion,
        LevelOfEducation,
        EmploymentStatus,
        EmploymentArea,
        AmountOfTradesQuestion,
        PeriodOfExecutionQuestion,
        StopOutQuestion,
        RelevantEducationQuestion,
        MarginQuestion,
        MaximumVolumeQuestion,
        LeverageQuestion,
        SourceOfIncome,
        AnnualIncome,
        TotalEstimatedNetWorth,
        ExpectedDepositQuestion,
        FinancialCommitmentsQuestion,
        TradingPurposeQuestion,
        RiskLosingQuestion,
        HoldInvestmentQuestion
    }
}

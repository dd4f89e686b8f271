/*
 * Regular financial commitment answers, with no-commitment as the last value, 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum FinancialCommitments
    {
        Rent,
        Loan,
        MortgagePayments,
        Other,
        NoRegularFinancialCommitments
    }
}

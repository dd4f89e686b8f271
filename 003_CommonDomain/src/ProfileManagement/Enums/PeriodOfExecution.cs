/*
 * When trades were last made, from Never to NotSpecified, valued 0 to 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum PeriodOfExecution
    {
        Never,
        InTheLastYear,
        InTheLast2Or3Years,
        MoreThan3YearsAgo,
        NotSpecified
    }
}

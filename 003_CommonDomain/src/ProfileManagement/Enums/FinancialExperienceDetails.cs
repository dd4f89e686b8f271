/*
 * Explicit values 1, 2, 3 and 5; zero and 4 match no member.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum FinancialExperienceDetails
    {
        WorkedInAFinancialInstitution = 1,
        RelevantQualification = 2,
        Both = 3,
        Other = 5
    }
}

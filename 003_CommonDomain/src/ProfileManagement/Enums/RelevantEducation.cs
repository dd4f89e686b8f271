/*
 * Relevant education answers, with No as 3 and NotSpecified as 4.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum RelevantEducation
    {
        YesFromRelevantRole,
        YesIHaveRelevantProfessionalQualification,
        YesAsPerBothOptionsAbove,
        No,
        NotSpecified
    }
}

/*
 * Profile lifecycle states from Draft to NotAccredited, valued 0 to 6.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum Status
    {
        Draft,
        Submitted,
        Validated,
        Rejected,
        RevisionRequired,
        Accredited,
        NotAccredited
    }
}

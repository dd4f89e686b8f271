/*
 * Employment states valued 0 to 4; unlike Employment, numbering starts at zero.
 */
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum EmploymentStatus
    {
        Employed,
        SelfEmployed,
        Retired,
        Unemployed,
        Student
    }
}

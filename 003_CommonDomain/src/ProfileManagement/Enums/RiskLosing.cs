/*
 * How much of an investment could be lost, valued 0 to 3.
 */
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum RiskLosing
    {
        AllOfIt,
        MostOfIt,
        SomeOfIt,
        None
    }
}

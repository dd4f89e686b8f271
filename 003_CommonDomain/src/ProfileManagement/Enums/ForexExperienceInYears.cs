/*
 * Forex experience levels numbered 1 to 4, so the default zero matches no member.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum ForexExperienceInYears
    {
        Low = 1,
        Normal,
        High,
        VeryHigh
    }
}

/*
 * Stock experience levels valued 0 to 2; the forex counterpart starts at 1.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum StocksExperienceInYears
    {
        Low,
        Normal,
        High,
    }
}

/*
 * Five crypto experience answers, valued 0 to 4 in declaration order.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum CryptoExperience
    {
        Value1,
        Value2,
        Value3,
        Value4,
        Value5
    }
}

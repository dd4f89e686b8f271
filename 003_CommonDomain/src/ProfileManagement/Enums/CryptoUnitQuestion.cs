/*
 * Four answers to a crypto unit question, valued 0 to 3.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum CryptoUnitQuestion
    {
        Value1,
        Value2,
        Value3,
        Value4
    }
}

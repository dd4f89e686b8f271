/*
 * Four answers to a margin question, valued 0 to 3.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum MarginQuestion
    {
        Value1,
        Value2,
        Value3,
        Value4
    }
}

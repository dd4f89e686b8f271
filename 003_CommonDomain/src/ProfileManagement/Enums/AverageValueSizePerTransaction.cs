/*
 * Three per-transaction size levels, Low through High, valued 0 to 2.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum AverageValueSizePerTransaction
    {
        Low,
        Average,
        High
    }
}

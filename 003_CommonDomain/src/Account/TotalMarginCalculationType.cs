/*
 * Total margin calculation choice; Max is explicitly 0, the default value.
 */
namespace Common.Domain.Account
{
    public enum TotalMarginCalculationType
    {
        Max = 0,
        Sum = 1,
        Net = 2
    }
}

/*
 * Lists the two protection kinds; StopLoss is 0 and the default.
 */
namespace Mobile.Domain.Protection
{
    public enum ProtectionType
    {
        StopLoss,
        TakeProfit
    }
}

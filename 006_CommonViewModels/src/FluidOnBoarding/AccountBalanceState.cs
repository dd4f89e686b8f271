/*
 * Account balance classification; None comes first, so it is the default value.
 */
namespace Common.ViewModels.FluidOnBoarding
{
    public enum AccountBalanceState
    {
        None,
        Empty,
        Normal,
        Low
    }
}

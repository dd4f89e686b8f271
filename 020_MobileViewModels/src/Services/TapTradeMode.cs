/*
 * Lists how a tap on the chart behaves, from trading instantly to disabled.
 */
namespace Mobile.ViewModels.Services
{
    public enum TapTradeMode
    {
        Instantly,
        WithConfirmation,
        Disabled,
        TapToChangeTradeParameters
    }
}

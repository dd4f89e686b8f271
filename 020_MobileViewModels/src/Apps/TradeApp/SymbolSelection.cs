/*
 * Two-state switch. Disabled is first, so it is the default value.
 */
namespace Mobile.ViewModels.Apps.TradeApp
{
    public enum SymbolSelection
    {
        Disabled,
        Enabled
    }
}

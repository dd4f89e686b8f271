/*
 * Two-valued flag for the status button; Disabled is the zero default.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    public enum StatusButtonStatus
    {
        Disabled = 0,
        Enabled = 1,
    }
}

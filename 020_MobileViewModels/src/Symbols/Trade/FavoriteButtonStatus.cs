/*
 * Two-valued flag for whether the favourite button is enabled; Disabled is the zero default.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    public enum FavoriteButtonStatus
    {
        Disabled = 0,
        Enabled = 1,
    }
}

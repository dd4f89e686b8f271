/*
 * Carries the currency whose affected symbols the list page shows.
 */
namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public class AffectedSymbolListViewModelParameters
    {
        public string Currency { get; set; }
    }
}

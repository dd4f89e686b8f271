namespace Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    /// <summary>
    /// The symbol category group: the symbols of one non-default category.
    /// </summary>
    public interface ISymbolCategoryViewModel : IExpandableSymbolsViewModelGroup
    {
    }
}

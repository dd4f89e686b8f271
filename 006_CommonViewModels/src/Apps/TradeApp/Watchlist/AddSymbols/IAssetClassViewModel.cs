namespace Common.ViewModels.Apps.TradeApp.Watchlist.AddSymbols
{
    /// <summary>
    /// The top-level asset class group: default category symbols, then category groups.
    /// </summary>
    public interface IAssetClassViewModel : IExpandableSymbolsViewModelGroup
    {
    }
}

/*
 * Filters symbols in the repository by a settable text value.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    using Common.Domain.Repositories.Collections.Filtering;
    using Common.Domain.Symbols;

    public interface ISymbolModelFilter : IRepositoryItemsFilter<ISymbol>
    {
        string Text { get; set; }
    }
}

/*
 * Repository filter over light symbols that uses a settable Text as its criterion.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public interface ILightSymbolsFilter : IRepositoryItemsFilter<ILightSymbol>
    {
        string Text { get; set; }
    }
}

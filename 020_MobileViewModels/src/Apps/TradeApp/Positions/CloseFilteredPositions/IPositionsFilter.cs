/*
 * Defines the repository filter for positions. It carries the same four side and profit flags as
 * the view model, plus a settable list of selected symbol model ids. Implementations decide which
 * IPosition items pass.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    using System.Collections.Generic;
    using Common.Domain.Repositories.Collections.Filtering;
    using Common.Domain.Trading.Positions;

    public interface IPositionsFilter : IRepositoryItemsFilter<IPosition>
    {
        bool IsBuyTradeSideSelected { get; set; }
        bool IsSellTradeSideSelected { get; set; }

        bool IsNetPnLProfitableSelected { get; set; }
        bool IsNetPnLLosingSelected { get; set; }

        IList<long> SelectedSymbolModelIds { get; set; }
    }
}

/*
 * Contract for a deal ticket tab that toggles whether the order is a market order and exposes
 * thread-safe nullable VWAP bid and ask quotes.
 */
using Mobile.ViewModels.ValueSources.Threading;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex
{
    public interface IElronexNewDealTicketTabViewModel : INewMarketOrderTabViewModelBase, ITabViewModelWithActiveState
    {
        bool IsMarketOrder { get; set; }
        IThreadSafeValueSourceViewModel<Quote?> VwapBidViewModel { get; }
        IThreadSafeValueSourceViewModel<Quote?> VwapAskViewModel { get; }
    }
}

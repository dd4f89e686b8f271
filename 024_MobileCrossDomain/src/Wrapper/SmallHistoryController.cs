using System.Linq;
using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.FromSmallDomain;
using Mobile.CrossDomain.Messages.ToSmallDomain.History;
using Mobile.CrossDomain.Trade;
using Mobile.CrossDomain.TradeHistory;

namespace Mobile.CrossDomain.Wrapper
{
    /// <summary>
    /// Holds trade history locally after the first full load and then keeps it current from
    /// added-history messages.
    /// </summary>
    public class SmallHistoryController : IHistoryController
    {
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly ISmallAlgoTimeService _timeService;
        private HistoryDetails _historyDetails;

        public SmallHistoryController(IMessageDispatcher messageDispatcher, ISmallAlgoTimeService timeService)
        {
            _messageDispatcher = messageDispatcher;
            _timeService = timeService;
            // The full-history message replaces the cached details, while added-history messages
            // append to them.
            _messageDispatcher.Subscribe<AllHistoryDataMessage>(OnReceivedHistory);
            _messageDispatcher.Subscribe<HistoryAddedDataMessage>(OnAddedHistory);
        }

        private void OnAddedHistory(HistoryAddedDataMessage message)
        {
            var historicalTrades = message.TradeDetails.Select(ConvertToHistoricalTrade);
            // Until a full history has been received there is nothing to append to; the full load
            // made later by GetHistory will include these trades.
            if (_historyDetails == null)
            {
                return;
            }
            _historyDetails.AddHistoricalTrades(historicalTrades);
        }

        private HistoricalTrade ConvertToHistoricalTrade(HistoricalTradeDetailsData data)
        {
            // Each trade gets the time service so that its times can be derived from the UTC
            // fields it is given.
            return new HistoricalTradeDetails(_timeService)
            {
                Label = data.Label,
                Balance = data.Balance,
                ClosingPrice = data.ClosingPrice,
                ClosingTimeInUtc = data.ClosingTimeInUtc,
                Comment = data.Comment,
                Commissions = data.Commissions,
                EntryPrice = data.EntryPrice,
                EntryTimeInUtc = data.EntryTimeInUtc,
                Swap = data.Swap,
                NetProfit = data.NetProfit,
                SymbolName = data.SymbolCode,
                TradeType = data.TradeType,
                VolumeInUnits = data.VolumeInUnits,
                Quantity = data.Quantity,
                ClosingDealId = data.ClosingDealId,
                PositionId = data.PositionId,
                GrossProfit = data.GrossProfit,
                Pips = data.Pips,
            };
        }

        private void OnReceivedHistory(AllHistoryDataMessage allHistoryMessage)
        {
            var historicalTrades = allHistoryMessage.Details.Select(ConvertToHistoricalTrade);
            _historyDetails = new HistoryDetails(historicalTrades);
        }

        public History GetHistory()
        {
            // Once loaded, history is served from the cache and no further request is sent.
            if (_historyDetails != null)
            {
                return _historyDetails;
            }

            // The full-history handler runs on the response and fills _historyDetails, so the
            // field read below holds the loaded history.
            _messageDispatcher.SendMessageWithResponse<GetHistoryMessage, AllHistoryDataMessage>(new GetHistoryMessage());
            return _historyDetails;
        }
    }
}

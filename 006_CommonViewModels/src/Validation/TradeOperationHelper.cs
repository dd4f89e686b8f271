/*
 * Chooses the entry-price check that fits a trade command for spot trading. Sell, sell-limit and
 * sell-stop commands are tested against the bid, and buy, buy-limit and buy-stop commands are
 * tested against the ask.
 */
using Common.Domain.Legacy;
using Common.Domain.Symbols.Quotes;

namespace Common.ViewModels.Validation
{
    public static partial class TradeOperationHelper
    {
        public static bool IsEntryPriceValidForSpot(TradeCommand tradeCommandType, Quote? bid, Quote? ask, decimal entryPrice)
        {
            switch (tradeCommandType)
            {
                case TradeCommand.Sell:
                case TradeCommand.SellLimit:
                    return IsSellLimitOrderEntryPriceValid(bid, entryPrice);
                case TradeCommand.Buy:
                case TradeCommand.BuyLimit:
                    return IsBuyLimitOrderEntryPriceValid(ask, entryPrice);
                case TradeCommand.BuyStop:
                    return IsBuyStopOrderEntryPriceValid(ask, entryPrice);
                case TradeCommand.SellStop:
                    return IsSellStopOrderEntryPriceValid(bid, entryPrice);
                // Stop-limit commands pass without any price check, and so does any command not
                // listed above.
                case TradeCommand.BuyStopLimit:
                case TradeCommand.SellStopLimit:
                    return true;
                default:
                    return true;
            }
        }
    }
}

/*
 * Converts between trade commands and trade sides. ToTradeSide collapses each buy or sell command,
 * market or pending, to its side; the two ToTradeCommand overloads go the other way, to a market
 * command or to the pending command for a given order type. For every side and order type handled,
 * converting back with ToTradeSide returns the original side.
 */
using System;
using Common.Domain.Legacy;
using Common.Domain.Trade;

namespace Common.Domain.Extensions
{
    public static class TradeCommandExtensions
    {
        public static TradeSide ToTradeSide(this TradeCommand tradeCommand)
        {
            // Five commands map to each side: the market command plus its Limit, Stop, StopLimit
            // and MarketOnOpen forms. Any other command value falls through to the
            // ArgumentException below.
            switch (tradeCommand)
            {
                case TradeCommand.Buy:
                case TradeCommand.BuyLimit:
                case TradeCommand.BuyStop:
                case TradeCommand.BuyStopLimit:
                case TradeCommand.BuyMarketOnOpen:
                    return TradeSide.Buy;

                case TradeCommand.Sell:
                case TradeCommand.SellLimit:
                case TradeCommand.SellStop:
                case TradeCommand.SellStopLimit:
                case TradeCommand.SellMarketOnOpen:
                    return TradeSide.Sell;
            }

            throw new ArgumentException("Invalid trade command", nameof(tradeCommand));
        }

        public static TradeCommand ToTradeCommand(this TradeSide tradeCommand)
        {
            // Without an order type, the result is the plain market command, Buy or Sell; any
            // other side value throws.
            switch (tradeCommand)
            {
                case TradeSide.Buy:
                    return TradeCommand.Buy;

                case TradeSide.Sell:
                    return TradeCommand.Sell;
            }
            throw new ArgumentOutOfRangeException(nameof(tradeCommand));
        }

        public static TradeCommand ToTradeCommand(this TradeSide tradeCommand, PendingOrderType orderType)
        {
            // The outer switch picks the side and the inner one picks the order type; for example,
            // Sell with Stop gives SellStop and Buy with MarketOnOpen gives BuyMarketOnOpen. An
            // unknown side or order type throws ArgumentOutOfRangeException.
            switch (tradeCommand)
            {
                case TradeSide.Buy:
                    switch (orderType)
                    {
                        case PendingOrderType.Limit:
                            return TradeCommand.BuyLimit;
                        case PendingOrderType.Stop:
                            return TradeCommand.BuyStop;
                        case PendingOrderType.StopLimit:
                            return TradeCommand.BuyStopLimit;
                        case PendingOrderType.MarketOnOpen:
                            return TradeCommand.BuyMarketOnOpen;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(orderType));
                    }
                case TradeSide.Sell:
                    switch (orderType)
                    {
                        case PendingOrderType.Limit:
                            return TradeCommand.SellLimit;
                        case PendingOrderType.Stop:
                            return TradeCommand.SellStop;
                        case PendingOrderType.StopLimit:
                            return TradeCommand.SellStopLimit;
                        case PendingOrderType.MarketOnOpen:
                            return TradeCommand.SellMarketOnOpen;
                        default:
                            throw new ArgumentOutOfRangeException(nameof(orderType));
                    }
                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeCommand));
            }
        }
    }
}

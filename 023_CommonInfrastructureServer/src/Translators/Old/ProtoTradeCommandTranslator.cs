/*
 * Maps a proto trade side and order type to a legacy TradeCommand. The order type picks the
 * command family (plain, limit, stop or stop-limit), and the side then picks its Buy or Sell
 * variant.
 */
using Common.Domain.Legacy;
using Common.Infrastructure.Services;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators.Old
{
    public static class ProtoTradeCommandTranslator
    {
        /// <summary>
        /// Any side other than Buy, including values the enum does not name, yields Sell.
        /// </summary>
        private static TradeCommand GetTradeCommand(ProtoTradeSide protoTradeSide)
        {
            switch (protoTradeSide)
            {
                case ProtoTradeSide.Buy:
                    return TradeCommand.Buy;
                default:
                    return TradeCommand.Sell;
            }
        }

        public static TradeCommand GetTradeCommand(ProtoTradeSide protoTradeSide, ProtoOrderType orderType)
        {
            switch (orderType)
            {
                // Market and Quote orders both become a plain Buy or Sell.
                case ProtoOrderType.Market:
                case ProtoOrderType.Quote:
                {
                    return GetTradeCommand(protoTradeSide);
                }

                case ProtoOrderType.Limit:
                {
                    return protoTradeSide == ProtoTradeSide.Buy
                               ? TradeCommand.BuyLimit
                               : TradeCommand.SellLimit;
                }

                case ProtoOrderType.Stop:
                {
                    return protoTradeSide == ProtoTradeSide.Buy
                               ? TradeCommand.BuyStop
                               : TradeCommand.SellStop;
                }

                case ProtoOrderType.StopLimit:
                {
                    return protoTradeSide == ProtoTradeSide.Buy
                               ? TradeCommand.BuyStopLimit
                               : TradeCommand.SellStopLimit;
                }

                // MarketRange gives the same plain commands as Market, so the range itself is not
                // carried in the result.
                case ProtoOrderType.MarketRange:
                {
                    return protoTradeSide == ProtoTradeSide.Buy
                               ? TradeCommand.Buy
                               : TradeCommand.Sell;
                }

                // Unlisted order types first call UnknownEnumHelper and then fall back to the
                // plain side mapping, so an unknown type with side Buy yields TradeCommand.Buy.
                default:
                {
                    UnknownEnumHelper.HandleUnknownEnumValue(protoTradeSide, TradeCommand.Buy, "ProtoTradeCommandTranslator");

                    return GetTradeCommand(protoTradeSide);
                }
            }
        }
    }
}

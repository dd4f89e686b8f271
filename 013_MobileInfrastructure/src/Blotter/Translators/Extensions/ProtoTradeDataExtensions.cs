/*
 * Picks the size form for trade data: a spread-bet stake when SpreadBetting is set, otherwise
 * Volume with MeasurementUnits as a CFD size, both converted from cents.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Extensions
{
    public static class ProtoTradeDataExtensions
    {
        public static IBlotterSize ToBlotterSize(this ProtoTradeData protoTradeData)
        {
            if (protoTradeData.SpreadBetting)
            {
                return new SpreadBettingBlotterSize(protoTradeData.Stake.ToMoneyFromCents());
            }

            // The position-modified translators reach this through the trade data of the payload's
            // position.
            return new ContractForDifferenceBlotterSize(protoTradeData.Volume.ToMoneyFromCents(), protoTradeData.MeasurementUnits);
        }
    }
}

/*
 * Converts a protobuf stop-loss/take-profit change record into the domain record. The symbol is
 * used to turn the raw price fields into quotes.
 */
namespace Common.Infrastructure.Server.Trading
{
    using Common.Domain.Extensions;
    using Common.Domain.NewPositions;
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.Quotes;
    using Core.Connection.Protobuf.Server.Common;
    using Core.Connection.Protobuf.Server.Extensions;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Time;

    [Export(InstanceKind.Single, typeof(IStopLossTakeProfitChangeRecordTranslator))]
    public class StopLossTakeProfitChangeRecordTranslator : IStopLossTakeProfitChangeRecordTranslator
    {
        public IStopLossTakeProfitChangeRecord ToDomain(ProtoStopLossTakeProfitChangeRecord protoObject, ISymbol symbol)
        {
            // CreateTimestamp is read as milliseconds since the Unix epoch.
            var dateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.CreateTimestamp);

            // Each optional price becomes a Quote only when its field was set; an unset field maps
            // to null, not to a zero quote. OrderId is passed through ToLongIfSpecified together
            // with its own presence flag.
            var stopLossTakeProfitChangeRecord = new StopLossTakeProfitChangeRecord
                {
                    DateTime = dateTime,
                    NewStopLoss = protoObject.ShouldSerializeNewStopLoss() ? protoObject.NewStopLoss.ToQuote(symbol) : (Quote?)null,
                    NewTakeProfit = protoObject.ShouldSerializeNewTakeProfit() ? protoObject.NewTakeProfit.ToQuote(symbol) : (Quote?)null,
                    OrderId = protoObject.OrderId.ToLongIfSpecified(protoObject.ShouldSerializeOrderId())
                };
            return stopLossTakeProfitChangeRecord;
        }
    }
}

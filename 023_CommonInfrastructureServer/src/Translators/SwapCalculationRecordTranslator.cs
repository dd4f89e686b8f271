/*
 * Turns a protobuf swap calculation record into a domain record. The create timestamp is read as
 * milliseconds, both swap amounts are scaled by the record's own money precision, and the deposit
 * currency is copied as is. Only this inbound direction is provided.
 */
using Common.Domain.NewPositions;
using Common.Infrastructure.Server.Extensions;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(ITranslator<ProtoSwapCalculationRecord, ISwapCalculationRecord>))]
    public class SwapCalculationRecordTranslator : ITranslator<ProtoSwapCalculationRecord, ISwapCalculationRecord>
    {
        public ISwapCalculationRecord ToDomain(ProtoSwapCalculationRecord protoObject)
        {
            var swapCacluationRecord = new SwapCalculationRecord
            {
                DateTime = protoObject.CreateTimestamp.GetDateTimeFromMilliseconds(),
                ChargedSwap = protoObject.ToMoneyWithPrecision(protoObject.ChargedSwap),
                CurrentSwap = protoObject.ToMoneyWithPrecision(protoObject.CurrentSwap),
                DepositCurrency = protoObject.DepositCurrency
            };
            return swapCacluationRecord;
        }
    }
}

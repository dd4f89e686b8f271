/*
 * Assembles a position's full details from the server's position-details response. Orders, deals
 * and the position each go to their own translator at once, and a triple promise waits for all
 * three. When it succeeds, swap calculation records and stop-loss/take-profit change records are
 * translated synchronously and combined into one details object. The returned promise completes
 * with a success flag and the details, or with false and null when the combined promise fails.
 */
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Trading.Orders;
using Common.Infrastructure.Server.Deals;
using Common.Infrastructure.Server.Trading;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IPositionDetailsTranslator<IPositionDetails>), typeof(IAsyncTranslator<ProtoPositionDetailsRes, IPositionDetails>))]
    public class PositionDetailsTranslator : IPositionDetailsTranslator<IPositionDetails>, IAsyncTranslator<ProtoPositionDetailsRes, IPositionDetails>
    {
        private readonly IAsyncMultiTranslator<ProtoDeal, Common.Domain.Deals.IDeal> _dealTranslator;
        private readonly IProtoPositionToPositionTranslator _positionTranslator;
        private readonly IProtoOrderToOrderTranslator _protoOrderToOrderTranslator;
        private readonly IStopLossTakeProfitChangeRecordTranslator _stopLossTakeProfitChangeRecordTranslator;
        private readonly ITranslator<ProtoSwapCalculationRecord, Common.Domain.NewPositions.ISwapCalculationRecord> _swapCalculationRecordTranslator;

        public PositionDetailsTranslator(IStopLossTakeProfitChangeRecordTranslator stopLossTakeProfitChangeRecordTranslator,
            ITranslator<ProtoSwapCalculationRecord, Common.Domain.NewPositions.ISwapCalculationRecord> swapCalculationRecordTranslator,
            IAsyncMultiTranslator<ProtoDeal, Common.Domain.Deals.IDeal> dealTranslator, IProtoPositionToPositionTranslator positionTranslator, IProtoOrderToOrderTranslator protoOrderToOrderTranslator)
        {
            _stopLossTakeProfitChangeRecordTranslator = stopLossTakeProfitChangeRecordTranslator;
            _swapCalculationRecordTranslator = swapCalculationRecordTranslator;
            _dealTranslator = dealTranslator;
            _positionTranslator = positionTranslator;
            _protoOrderToOrderTranslator = protoOrderToOrderTranslator;
        }

        public IPromise<TranslatedItemResult<IPositionDetails>> ToDomain(ProtoPositionDetailsRes response)
        {
            // Created without a cancellation token; it is completed by the handlers attached
            // below.
            var result = new Promise<TranslatedItemResult<IPositionDetails>>(CancellationToken.None);
            // All three translations are started before they are combined, so none of them waits
            // for another to finish first.
            var translateOrdersPromise = _protoOrderToOrderTranslator.ToDomain(response.Order);
            var translateDealsPromise = _dealTranslator.ToDomain(response.Deal);
            var translatePositonPromise = _positionTranslator.ToDomain(response.Position);

            // OnSuccess runs when the triple promise succeeds. On failure the result is completed
            // with false and null details, and the content of the failure is discarded.
            CreateTriplePromise(translateOrdersPromise, translateDealsPromise, translatePositonPromise)
                .OnSuccess(r =>
                {
                    var orderResult = r.FirstPromiseResult.Items;
                    var dealResult = r.SecondPromiseResult.Items;
                    var positionResult = r.ThirdPromiseResult.Item;

                    // The symbol comes from the translated position, so the change records below
                    // depend on the position translation having finished.
                    var symbolModel = positionResult.Symbol;
                    
                    // Swap records need no symbol and are translated one by one in message order.
                    var protoSwapCalculationRecords = response.SwapCalculationRecord.Select(_swapCalculationRecordTranslator.ToDomain).ToArray();
                    var protoStopLossTakeProfitChangeRecord = response.StopLossTakeProfitChangeRecord.Select(
                        sltp=> _stopLossTakeProfitChangeRecordTranslator.ToDomain(sltp, symbolModel)
                    ).ToArray();
                    var details = new PositionDetails(dealResult, orderResult, positionResult, protoStopLossTakeProfitChangeRecord, protoSwapCalculationRecords, symbolModel);
                    // Completed with true only on this path, after every part has been built.
                    result.RaiseCompleted(new TranslatedItemResult<IPositionDetails>(true, details));
                })
                .OnFailure(r => { result.RaiseCompleted(new TranslatedItemResult<IPositionDetails>(false, null)); });

            return result;
        }

        /// <summary>
        /// Wraps the three promises in one TriplePromise whose generic arguments match the order,
        /// deal and position result types. It adds no other behaviour.
        /// </summary>
        private static TriplePromise<TranslatedItemsResult<IOrder>, TranslatedItemsResult<Common.Domain.Deals.IDeal>, TranslatedItemResult<Common.Domain.Trading.Positions.IPosition>> CreateTriplePromise(
            IPromise<TranslatedItemsResult<IOrder>> translateOrdersPromise,
            IPromise<TranslatedItemsResult<Common.Domain.Deals.IDeal>> translateDealsPromise,
            IPromise<TranslatedItemResult<Common.Domain.Trading.Positions.IPosition>> translatePositonPromise)
        {
            return new TriplePromise<TranslatedItemsResult<IOrder>, TranslatedItemsResult<Common.Domain.Deals.IDeal>,
                TranslatedItemResult<Common.Domain.Trading.Positions.IPosition>>(translateOrdersPromise,
                translateDealsPromise, translatePositonPromise);
        }
    }
}

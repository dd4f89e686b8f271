/*
 * Translates a sequence of ProtoOrder messages into domain orders asynchronously and returns a
 * promise of the translated items.
 */
using System.Collections.Generic;
using Common.Domain.Promises;
using Common.Domain.Trading.Orders;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IProtoOrderToOrderTranslator
{
    IPromise<TranslatedItemsResult<IOrder>> ToDomain(IEnumerable<ProtoOrder> protoOrders);
}

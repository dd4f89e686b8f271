/*
 * Converts a sequence of protobuf trade statistics messages into domain day statistics.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Statistic
{
    public interface ISymbolDayStatisticTranslator
    {
        IEnumerable<ISymbolDayStatistic> ToDomain(IEnumerable<ProtoCalculateTradeStatistics> protoCalculateTradeStatisticsList);
    }
}

/*
 * One-way translation of a ProtoTraderRank message into the ITraderRank domain type.
 */
using Common.Domain.Partner;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translation
{
    public interface ITraderRankTranslator
    {
        ITraderRank ToDomain(ProtoTraderRank traderRank);
    }
}

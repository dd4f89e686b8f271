/*
 * Converts protobuf renko bids, and the initial quote inside a renko response, into chart quotes.
 */
using Common.Domain.ChartSource;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.ChartSource.RenkoBars;

public interface IProtoRenkoBidTranslator
{
    ChartQuote Translate(ProtoRenkoBid protoRenkoBid);
    ChartQuote TranslateInitialQuote(ProtoGetRenkoRes protoGetRenkoRes);
}

/*
 * Maps a ProtoCIDTradingCentral message to domain target data.
 */
using Common.Domain.Targets;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Translators;

public interface ITargetTranslator
{
    ITargetData ToDomain(ProtoCIDTradingCentral proto);
}

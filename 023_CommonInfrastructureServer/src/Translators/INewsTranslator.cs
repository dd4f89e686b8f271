/*
 * Maps a ProtoCIDNews message to a domain economic event info.
 */
using Common.Domain.EconomicCalendar;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Translators;

public interface INewsTranslator
{
    IEconomicEventInfo ToDomain(ProtoCIDNews proto);
}

/*
 * Converts price alerts both ways; the domain direction also needs the trader account id as a
 * separate argument.
 */
using Common.Domain.CId.EmailAlerts;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators;

public interface ICIdPriceAlertTranslator
{
    CIdPriceAlert ToDomain(ProtoCHPriceAlert proto, long pellaroTraderAccountId);
    ProtoCHPriceAlert ToProto(CIdPriceAlert domain);
}

/*
 * Converts a protobuf PELLARO trader account message into the domain ICIdTraderAccount.
 */
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Connection.Translators
{
    public interface ICIdTraderAccountTranslator
    {
        ICIdTraderAccount ToDomain(ProtoCHPellaroTraderAccount protoObject);
    }
}

/*
 * Converts a protobuf profile into the domain user profile.
 */
using Common.Domain.CId.Account;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators;

public interface ICIdProfileTranslator
{
    CIdUserProfile ToDomain(ProtoCHPellaroProfile protoObject);
}

/*
 * Builds auth event arguments either from a protobuf auth event or from an external token
 * authentication result together with its token type.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators;

public interface ICIdAuthEventTranslator
{
    CIdAuthEventArgs ToDomain(ProtoCHPellaroAuthEvent proto);
    CIdAuthEventArgs ToDomain(CIdExternalTokenAuthenticationResult result, ExternalTokenType externalTokenType);
}

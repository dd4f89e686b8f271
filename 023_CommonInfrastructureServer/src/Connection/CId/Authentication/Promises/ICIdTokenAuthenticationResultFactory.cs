/*
 * Builds a token authentication result from the server auth response, keeping the auth token that
 * was originally sent.
 */
using Common.Domain.CId.Authentication;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises;

public interface ICIdTokenAuthenticationResultFactory
{
    CIdTokenAuthenticationResult Create(string originalAuthToken, IProtoCHAuthPellaroRes response);
}

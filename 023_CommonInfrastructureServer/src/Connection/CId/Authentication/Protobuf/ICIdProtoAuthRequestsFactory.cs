/*
 * Creates authentication requests, each returned as object. They cover an auth token with a
 * reconnect token, an external token of a given type, login and password, and sign-up by email and
 * password.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;

public interface ICIdProtoAuthRequestsFactory
{
    object CreateAuthenticateWithTokenRequest(string authToken, string reconnectToken);
    object CreateAuthenticateWithExternalTokenRequest(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn);
    object CreateAuthenticateWithCredentialsRequest(string login, string password, bool keepLoggedIn);
    object CreateSignUpRequest(string email, string password);
}

/*
 * Extends login persistence with hooks for authentication, sign-out and clearing stored
 * credentials.
 */
using Common.Domain.CId.Authentication;

namespace Common.Infrastructure.Server.Connection.CId;

public interface ICIdLoginPersistenceManager : ICIdLoginPersistenceService
{
    void OnAuthenticated(TokenAuthenticationArgs args);
    void OnSignedOut();
    void ResetCredentials();
}

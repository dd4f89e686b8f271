/*
 * Reads stored auth tokens, where authToken is non-null when TryGetAuthTokens returns true but
 * reconnectToken has no such guarantee, plus an auto-login flag and a change event.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.CId.Authentication
{
    public interface ICIdLoginPersistenceService
    {
        bool TryGetAuthTokens([NotNullWhen(true)]out string authToken, out string reconnectToken);
        bool IsAutoLoginNeededOnStart { get; }
        event Action AuthTokensChanged;
    }
}

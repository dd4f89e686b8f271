/*
 * Keeps auth tokens in memory, keyed by the long login, with one token per login. Setting a token
 * again replaces the earlier one. Each call logs its own name and the login, but never the token.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using static Core.Framework.Extension.Extensions.DictionaryExtensions;

namespace Common.Domain.CId.Authentication
{
    [Export(InstanceKind.Single, typeof(ICIdAuthTokenStorage))]
    public class CIdAuthTokenStorage : ICIdAuthTokenStorage
    {
        private readonly Dictionary<long, string> _authTokens = new Dictionary<long, string>();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CIdAuthTokenStorage");

        public void SetAuthToken(long login, string authToken)
        {
            _logger.Info($"{nameof(SetAuthToken)} for {login}.");
            _authTokens[login] = authToken;
        }

        public string GetAuthToken(long login)
        {
            _logger.Info($"{nameof(GetAuthToken)} for {login}.");
            // Reads through GetItemOrDefault instead of the dictionary indexer, which throws
            // KeyNotFoundException for a login that was never set.
            return _authTokens.GetItemOrDefault(login);
        }

        public void ClearAuthToken(long login)
        {
            _logger.Info($"{nameof(ClearAuthToken)} for {login}.");
            // Remove does nothing and returns false for a login that has no token, so clearing
            // twice is harmless.
            _authTokens.Remove(login);
        }
    }
}

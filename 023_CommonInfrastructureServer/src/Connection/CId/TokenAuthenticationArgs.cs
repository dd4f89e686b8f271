/*
 * Holds the tokens and the auto-login flag used for token-based authentication.
 */
namespace Common.Infrastructure.Server.Connection.CId
{
    public class TokenAuthenticationArgs
    {
        public string AuthToken { get; set; }

        public string OneTimeAuthToken { get; set; }

        public string ReconnectToken { get; set; }

        public bool IsAutoLoginNeededOnNextStart { get; set; }
    }
}

/*
 * Extends the login promise context with the required auth and reconnect tokens, plus a settable
 * profile that may be null.
 */
using Common.Domain.CId.Account;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection.Copy.Contexts
{
    public interface ILoginWithTokenContext: ILoginPromiseContext
    {
        [NotNull]
        string AuthToken { get; }

        [NotNull]
        string ReconnectToken { get; }

        [CanBeNull]
        CIdUserProfile Profile { get; set; }
    }
}

/*
 * A ready-gated store of credentials in a dictionary with long keys, plus a direct lookup by login
 * that callers should use once IsReady is true.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections.Dictionary;

namespace Common.Domain.Application
{
    public interface IFrontendCredentialsRepository : IReadyStatusProvider
    {
        IRepositoryItemsDictionary<long, ITraderCredentials> Credentials { get; }

        ITraderCredentials GetCredentialsByLogin(long login);
    }
}

/*
 * Readiness-aware store of trader credentials, listed as repository items or looked up by a
 * numeric account login.
 */
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Repositories.Account
{
    public interface ICloudCredentialsRepository : IReadyStatusProvider
    {
        IRepositoryItems<ITraderCredentials> Credentials { get; }

        ITraderCredentials GetTraderCredentialsByAccountLogin(long id);
    }
}

/*
 * Waits for the cloud credentials repository to report ready, then looks up trader credentials by
 * account login.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Blotter.Translators.Extensions
{
    internal static class CloudCredentialsRepositoryExtensions
    {
        internal static async Task<ITraderCredentials> GetTraderCredentialsAsync(
            this ICloudCredentialsRepository cloudCredentialsRepository,
            long traderLogin,
            IPublicCancellationToken cancellationToken)
        {
            // The lookup that follows is synchronous, so it must only run after this await
            // completes.
            await cloudCredentialsRepository.ReadyAsync(cancellationToken);

            return cloudCredentialsRepository.GetTraderCredentialsByAccountLogin(traderLogin);
        }
    }
}

/*
 * Contract for asynchronously fetching the credentials of a trader identified by a numeric login,
 * with a cancellation token.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public interface IGetTraderCredentialsService
    {
        Task<ITraderCredentials> GetAsync(long traderLogin, IPublicCancellationToken cancellationToken);
    }
}

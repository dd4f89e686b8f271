/*
 * Asynchronously fetches available funds for a trader login and plant id, optionally including
 * unrealized fees for a sub-account, and can be cancelled through the public token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Services.Copy
{
    public interface IAvailableFundsService
    {
        /// <summary>
        /// Note: only returns successful result
        /// </summary>
        Task<AvailableFundsInfo> GetAvailableFundsAsync(
            long traderLogin,
            string plantId,
            bool returnUnrealizedFeesForSubAccount,
            IPublicCancellationToken cancellationToken);
    }
}

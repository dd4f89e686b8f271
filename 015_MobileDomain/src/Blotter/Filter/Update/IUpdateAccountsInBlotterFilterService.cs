/*
 * Updates the accounts in the blotter filter asynchronously, taking only a cancellation token and
 * returning a bool.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IUpdateAccountsInBlotterFilterService
    {
        Task<bool> UpdateAccountsAsync(IPublicCancellationToken cancellationToken);
    }
}

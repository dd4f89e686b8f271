/*
 * Builds the back stack configuration for funds management asynchronously from untyped parameters
 * and a cancellation token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Navigation
{
    public interface IFundsManagementBackStackService
    {
        Task<IBackStackConfiguration> GetAvailableBackStack(
            object parameters,
            IPublicCancellationToken publicCancellationToken);
    }
}

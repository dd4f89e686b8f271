/*
 * Produces asynchronously the back stack configuration for a given app kind and its view model
 * parameter, taking a cancellation token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation
{
    public interface IMultiAppBackStackService
    {
        Task<IBackStackConfiguration> GetBackStack(
            AppKind appKind,
            object appViewModelParameter,
            IPublicCancellationToken publicCancellationToken);
    }
}

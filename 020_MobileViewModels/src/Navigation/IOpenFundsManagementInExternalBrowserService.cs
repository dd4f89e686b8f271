/*
 * Tries to open funds management in an external browser for an app kind and parameters, takes a
 * cancellation token, and returns asynchronously whether it succeeded.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation
{
    public interface IOpenFundsManagementInExternalBrowserService
    {
        Task<bool> TryOpenFundsManagementInExternalBrowser(
            AppKind appKind,
            object parameters,
            IPublicCancellationToken publicCancellationToken);
    }
}

/*
 * Navigates asynchronously to the app of a given kind, passing parameters and a cancellation
 * token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.App;

namespace Mobile.ViewModels.Navigation
{
    public interface IMultiAppNavigationService
    {
        Task NavigateTo(
            AppKind appKind,
            object parameters,
            IPublicCancellationToken publicCancellationToken);
    }
}

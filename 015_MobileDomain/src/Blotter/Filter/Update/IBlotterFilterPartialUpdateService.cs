/*
 * Applies a partial filter update request asynchronously with a cancellation token and reports the
 * outcome as a bool; it also exposes readiness status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Blotter.Filter.Update
{
    public interface IBlotterFilterPartialUpdateService : IReadyStatusProviderExtended
    {
        Task<bool> UpdateFilterAsync(IPartialUpdateFilterRequest request, IPublicCancellationToken cancellationToken);
    }
}

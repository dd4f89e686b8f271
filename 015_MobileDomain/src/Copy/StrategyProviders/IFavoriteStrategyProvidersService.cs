/*
 * Declares a ready-status service that toggles a strategy provider's favorite flag asynchronously
 * and reports the result as a bool.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IFavoriteStrategyProvidersService : IReadyStatusProvider
    {
        Task<bool> ToggleIsFavorite(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken);
    }
}

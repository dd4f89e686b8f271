/*
 * Asynchronously shares a link for a non-null strategy provider.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Services
{
    public interface IStrategyProviderShareLinkService
    {
        Task Share([NotNull] IStrategyProvider strategyProvider);
    }
}

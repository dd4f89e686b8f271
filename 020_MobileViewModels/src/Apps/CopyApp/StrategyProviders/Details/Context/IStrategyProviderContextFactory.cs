/*
 * Asynchronously creates a strategy provider context for a provider identifier, honouring a public
 * cancellation token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context
{
	public interface IStrategyProviderContextFactory
	{
		Task<IStrategyProviderContext> CreateAsync(
			long strategyProviderId,
			IPublicCancellationToken cancellationToken);
	}
}

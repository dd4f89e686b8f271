/*
 * Gets Autochartist results for a symbol alias as a cancellable promise, with extended ready
 * status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Autochartist
{
	public interface IAutochartistRepository : IReadyStatusProviderExtended
	{
		Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, IPublicCancellationToken cancellationToken);
	}
}

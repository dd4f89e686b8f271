/*
 * Loads Autochartist results for a symbol alias as a cancellable promise, and exposes extended
 * ready status.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;

using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Autochartist
{
	public interface IAutochartistLoader : IReadyStatusProviderExtended
	{
		Promise<LoadingAutochartistResult> LoadAsync(string symbolAlias, IPublicCancellationToken cancellationToken);
	}
}

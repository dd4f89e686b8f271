/*
 * Creates repository context watchers asynchronously. One method takes a numeric id for any class
 * type with an id, and the other takes a symbol name. Both take a cancellation token and return
 * the watcher inside an OptionalResult.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;

namespace Mobile.ViewModels.Base;

public interface IContextWatchersFactory
{
	Task<OptionalResult<IRepositoryContextWatcher<T>>> CreateContextWithWatcherAsync<T>(long initialValueId, IPublicCancellationToken cancellationToken)
		where T : class, IId;

	Task<OptionalResult<IRepositoryContextWatcher<ISymbol>>> CreateSymbolContextWithWatcherAsync(string initialSymbolName, IPublicCancellationToken cancellationToken);
}

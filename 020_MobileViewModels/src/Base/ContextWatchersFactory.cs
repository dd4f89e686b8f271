/*
 * Builds a context for a repository item or a symbol, then a watcher over it, resolving each
 * factory from the container when it is called. The item path looks the item up by id and creates
 * a watcher only when that lookup succeeds. The symbol path creates the symbol context and then
 * always reports success. The container creates one instance of this factory per lifetime scope.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Context;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Base
{
	[Export(InstanceKind.PerLifetimeScope, typeof(IContextWatchersFactory))]
	public class ContextWatchersFactory : IContextWatchersFactory
	{
		private readonly IComponentContext _componentContext;

		public ContextWatchersFactory(IComponentContext componentContext)
		{
			_componentContext = componentContext;
		}

		public async Task<OptionalResult<IRepositoryContextWatcher<T>>> CreateContextWithWatcherAsync<T>(long initialValueId, IPublicCancellationToken cancellationToken) where T : class, IId
		{
			var result = await TryCreateContextAsync<T>(initialValueId, cancellationToken);
			// Success is read before anything else. The created context is not passed to the
			// watcher; the watcher is created from the container separately.
			return result.Success ? OptionalResult.CreateSuccess(CreateContextWatcher<T>()) : OptionalResult.CreateFailure<IRepositoryContextWatcher<T>>();
		}

		public async Task<OptionalResult<IRepositoryContextWatcher<ISymbol>>> CreateSymbolContextWithWatcherAsync(string initialSymbolName, IPublicCancellationToken cancellationToken)
		{
			// The factory call is awaited but its outcome is not inspected, so this method reports
			// success whenever the call completes without throwing.
			await _componentContext.Resolve<ISymbolContextFactoryPerLifetimeScope>().CreateForSomeSymbolAsync(initialSymbolName, cancellationToken);
			return OptionalResult.CreateSuccess(CreateContextWatcher<ISymbol>());
		}

		private Task<OptionalResult<IContext<T>>> TryCreateContextAsync<T>(long initialValueId, IPublicCancellationToken cancellationToken) where T : class, IId
		{
			return _componentContext.Resolve<IRepositoryContextFactory<T>>().TryCreateAsync(initialValueId, cancellationToken);
		}

		private IRepositoryContextWatcher<T> CreateContextWatcher<T>() where T : IId
		{
			return _componentContext.Create<IRepositoryContextWatcher<T>>();
		}
	}
}

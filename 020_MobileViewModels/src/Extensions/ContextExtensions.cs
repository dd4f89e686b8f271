/*
 * Creates contexts and context watchers from a component container. A plain context is made
 * directly for a value. A repository context is built asynchronously by a resolved factory from a
 * starting id, and only after that is a watcher created from the same container. The symbol
 * variant does the same with a symbol name through a lifetime-scope factory.
 */
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Extensions
{
    public static class ContextExtensions
    {
        public static IContext<T> CreateContext<T>(this IComponentContext componentContext, T parameter)
        {
            return componentContext.Create<T, IContext<T>>(parameter);
        }

        private static Task<IContext<T>> CreateContextAsync<T>(
            this IComponentContext componentContext,
            long initialValueId,
            IPublicCancellationToken cancellationToken)
            where T : class, IId
        {
            return componentContext.Resolve<IRepositoryContextFactory<T>>()
                .CreateAsync(initialValueId, cancellationToken);
        }

        private static IRepositoryContextWatcher<T> CreateContextWatcher<T>(this IComponentContext componentContext)
            where T : IId
        {
            return componentContext.Create<IRepositoryContextWatcher<T>>();
        }

        public static async Task<IRepositoryContextWatcher<T>> CreateContextWithWatcherAsync<T>(
            this IComponentContext componentContext,
            long initialValueId,
            IPublicCancellationToken cancellationToken)
            where T : class, IId
        {
            var context = await componentContext.CreateContextAsync<T>(initialValueId, cancellationToken);

            // The watcher is not given the context; the context only decides whether a watcher is
            // made, so a null context from the factory yields a null watcher.
            return null != context
                ? componentContext.CreateContextWatcher<T>()
                : null;
        }

        public static async Task<IRepositoryContextWatcher<ISymbol>> CreateSymbolContextWithWatchersAsync(
            this IComponentContext componentContext,
            string initialSymbolName,
            IPublicCancellationToken cancellationToken)
        {
            await
                componentContext.Resolve<ISymbolContextFactoryPerLifetimeScope>()
                    .CreateForSomeSymbolAsync(initialSymbolName, cancellationToken);

            // Unlike the generic path, this one does not check the outcome of the awaited symbol
            // factory call, so a watcher is returned whenever that call completes without
            // throwing.
            return componentContext.CreateContextWatcher<ISymbol>();
        }
    }
}

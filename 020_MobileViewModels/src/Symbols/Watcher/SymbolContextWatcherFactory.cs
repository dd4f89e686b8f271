/*
 * Creates symbol context watchers for a given context, sharing the one symbol repository and
 * cancellation token factory it holds. Watchers made here are constructed directly rather than by
 * the container, so the caller decides how long each one lives.
 */
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Context;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Watcher
{
    /// <summary>
    /// Single-instance factory; each Create returns a separate watcher that the caller owns and must
    /// dispose.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolContextWatcherFactory))]
    public class SymbolContextWatcherFactory : ISymbolContextWatcherFactory
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public SymbolContextWatcherFactory(ISymbolRepository symbolRepository, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolRepository = symbolRepository;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        public ISymbolContextWatcher Create(ISymbolContext symbolContext)
        {
            // Each watcher subscribes to the repository's Ready event and creates its own private
            // token in its constructor, so watching begins as soon as this returns.
            return new SymbolContextWatcher(symbolContext, _symbolRepository, _privateCancellationTokenFactory);
        }
    }
}

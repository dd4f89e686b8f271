/*
 * Refreshes a symbol context from the symbol repository each time the repository reports that it
 * is ready. The lookup uses the Id of the symbol currently held by the context. On success the
 * context's value is replaced with the returned model; on failure ItemNotFound is raised and the
 * value stays unchanged. Dispose stops listening for Ready and cancels a private cancellation
 * token created per watcher.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Base;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Watcher
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IRepositoryContextWatcher<ISymbol>))]
    public class SymbolContextWatcher : ISymbolContextWatcher
    {
        private readonly ISymbolRepository _symbolRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public SymbolContextWatcher(ISymbolContext symbolContext, ISymbolRepository symbolRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            Context = symbolContext;
            _symbolRepository = symbolRepository;
            _privateCancellationToken = privateCancellationTokenFactory.Create();
            _symbolRepository.Ready += OnSymbolRepositoryReady;
        }

        public IContext<ISymbol> Context { get; }

        public event Action ItemNotFound;

        /// <summary>
        /// Async void because it is an event handler; the task is awaited through
        /// HandleCancellation with the public side of this watcher's own token, which is the token
        /// Dispose cancels.
        /// </summary>
        private async void OnSymbolRepositoryReady()
        {
            await TryUpdateContextValueAsync(_privateCancellationToken.PublicToken).HandleCancellation();
        }

        private async Task TryUpdateContextValueAsync(IPublicCancellationToken cancellationToken)
        {
            // The Id is read at the moment Ready fires, so the lookup uses whatever symbol the
            // context holds then.
            GetSymbolModelPromiseResult getSymbolResult = await _symbolRepository
                .GetSymbolModelById(Context.Value.Id, cancellationToken);
            
            if (!getSymbolResult.Succeed)
            {
                ItemNotFound.Raise();
                return;
            }

            Context.Value = getSymbolResult.SymbolModel;
        }

        public void Dispose()
        {
            _symbolRepository.Ready -= OnSymbolRepositoryReady;
            // Any pending lookup received this token's public side, so this cancellation is what
            // reaches a lookup still in flight.
            _privateCancellationToken.Cancel();
        }
    }
}

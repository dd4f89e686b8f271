/*
 * Produces a task that completes with true once the configured tutorial symbol is the watchlist
 * item with sort order 0. It completes with false if the configured symbol is null or cannot be
 * fetched. The constructor subscribes CheckFirstSymbol to item changes and order changes, then
 * starts the fetch without awaiting it. Until the name arrives, every check returns early. Once
 * the name is set, the current list is checked at once and later changes are checked as they
 * happen. TrySetResult makes the first outcome final. Dispose removes both subscriptions.
 */
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.ListOfSymbols;
using Mobile.Domain.Watchlist;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.ListOfSymbols
{
    [Export(InstanceKind.PerDependency, typeof(IWaitingForFirstSymbolService))]
    public class WaitingForFirstSymbolService : IWaitingForFirstSymbolService
    {
        private readonly ICurrentWatchlistSymbolRepository _currentWatchlistSymbolRepository;
        private readonly ISymbolForTutorialFromConfigurationProvider _symbolForTutorialFromConfigurationProvider;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;
        /// <summary>
        /// Stays null until the fetch succeeds, and serves as the flag that lets CheckFirstSymbol
        /// act.
        /// </summary>
        private string _symbolForTutorialName;

        public WaitingForFirstSymbolService(
            ICurrentWatchlistSymbolRepository currentWatchlistSymbolRepository,
            ISymbolForTutorialFromConfigurationProvider symbolForTutorialFromConfigurationProvider)
        {
            _currentWatchlistSymbolRepository = currentWatchlistSymbolRepository;
            _symbolForTutorialFromConfigurationProvider = symbolForTutorialFromConfigurationProvider;
            _taskCompletionSource = new TaskCompletionSource<bool>();
            
            _currentWatchlistSymbolRepository.Items.Changed += CheckFirstSymbol;
            _currentWatchlistSymbolRepository.SymbolsOrderChanged += CheckFirstSymbol;

            GetSymbolForTutorial();
        }
 
        public Task<bool> Task => _taskCompletionSource.Task;

        /// <summary>
        /// This runs fire-and-forget from the constructor. Its exceptions are caught here because
        /// an async void method has no task to carry them.
        /// </summary>
        private async void GetSymbolForTutorial()
        {
            try
            {
                var symbolForTutorial = await _symbolForTutorialFromConfigurationProvider.Get(PublicCancellationToken.None);
                if (symbolForTutorial == null)
                {
                    _taskCompletionSource.TrySetResult(false);
                    return;
                }

                _symbolForTutorialName = symbolForTutorial.Name;
                // The immediate check covers a watchlist that already had the symbol first, and
                // changes that arrived while the name was still null and were ignored.
                CheckFirstSymbol();
            }
            catch
            {
                // If the configured symbol cannot be fetched, the wait ends with false.
                _taskCompletionSource.TrySetResult(false);
            }
        }

        private void CheckFirstSymbol()
        {
            if (_symbolForTutorialName == null)
            {
                return;
            }
            
            // The first item is chosen by SortOrder 0, not by its position in Items. If no item
            // has sort order 0, nothing happens until the next change.
            var firstSymbolInWatchlist = _currentWatchlistSymbolRepository.Items.FirstOrDefault(item => item.WatchlistSymbolItem.SortOrder == 0);
            if (firstSymbolInWatchlist == null)
            {
                return;
            }

            // A different symbol in first place leaves the task pending. Once it has completed
            // with true, later reorders cannot change the result.
            if (firstSymbolInWatchlist.WatchlistSymbolItem.Name == _symbolForTutorialName)
            {
                _taskCompletionSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Unsubscribing stops further checks but does not complete the task.
        /// </summary>
        public void Dispose()
        {
            _currentWatchlistSymbolRepository.Items.Changed -= CheckFirstSymbol;
            _currentWatchlistSymbolRepository.SymbolsOrderChanged -= CheckFirstSymbol;
        }
    }
}

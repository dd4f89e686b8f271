/*
 * Keeps a sorted list of symbol item view models drawn from all watchlists plus the current
 * context symbol, along with a selection that follows the shared symbol context in both
 * directions. Each repository Changed event cancels any pending load and starts a new async one.
 * When a load completes, the list is replaced (the old items are disposed) and the selection is
 * derived again from the context. Choosing an item applies its symbol to the context and raises
 * SelectedSymbolChanged, and a context change selects the matching item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.SymbolSelector
{
    public class SymbolSelectorViewModel : ViewModel, ISymbolSelectorViewModel
    {
        private readonly IAllWatchlistSymbolRepository _allWatchlistSymbolRepository;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IMobileThreadSafeField<ISymbolSelectorItemViewModel> _selectedSymbol;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolSelectorItemViewModelFactory _viewModelFactory;
        private IPrivateCancellationToken _cancellationToken;
        /// <summary>
        /// Starts empty so that the first Symbols assignment has a list to dispose.
        /// </summary>
        private IList<ISymbolSelectorItemViewModel> _symbols = new List<ISymbolSelectorItemViewModel>();

        public SymbolSelectorViewModel(ISymbolSelectorItemViewModelFactory viewModelFactory,
            IAllWatchlistSymbolRepository allWatchlistSymbolRepository, ISymbolContext symbolContext, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _symbolContext = symbolContext;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _viewModelFactory = viewModelFactory;
            _allWatchlistSymbolRepository = allWatchlistSymbolRepository;
            _selectedSymbol = MobileThreadSafeFields.CreateMutable<ISymbolSelectorItemViewModel>(this, OnSelectedSymbolChanged);

            // ReSharper disable once InconsistentlySynchronizedField
            _symbolContext.ValueChanged += UpdateSelectedSymbol;
            _allWatchlistSymbolRepository.Changed += RefreshSymbols;
            RefreshSymbols();
        }

        public IList<ISymbolSelectorItemViewModel> Symbols
        {
            get => _symbols;
            private set
            {
                // The view model owns its items, so the outgoing ones are disposed before the new
                // list is published.
                _symbols.DisposeAll();
                _symbols = value;

                RaisePropertyChanged(nameof(Symbols));
            }
        }

        public ISymbolSelectorItemViewModel SelectedSymbol
        {
            get => _selectedSymbol.Get();
            set => _selectedSymbol.Set(value, nameof(SelectedSymbol));
        }

        public event Action SelectedSymbolChanged;

        private void OnSelectedSymbolChanged(ISymbolSelectorItemViewModel latestValue)
        {
            // A null selection leaves the context unchanged, but SelectedSymbolChanged is still
            // raised.
            if (latestValue != null)
            {
                latestValue.ApplySymbolToContext(_symbolContext);
            }

            SelectedSymbolChanged.Raise();
        }

        private void UpdateSelectedSymbol()
        {
            // Picks the first item whose IsMySymbol accepts the context's symbol, or null when
            // none does, and marks a found item as checked.
            SelectedSymbol = Symbols.FirstOrDefault(symbol => symbol.IsMySymbol(_symbolContext.Value));
            if (SelectedSymbol != null)
            {
                SelectedSymbol.IsChecked = true;
            }
        }

        private async void RefreshSymbols()
        {
            // A superseded load is cancelled through its token. HandleCancellation absorbs the
            // resulting cancellation so this async void method does not throw it.
            DisposeCancellationToken();
            IPrivateCancellationToken cancellationToken = _privateCancellationTokenFactory.Create();
            _cancellationToken = cancellationToken;

            await GetSymbols(cancellationToken.PublicToken)
                .HandleCancellation();
        }

        private async Task GetSymbols(IPublicCancellationToken cancellationToken)
        {
            IReadOnlyCollection<Common.Domain.Symbols.ISymbol> symbols =
                await _allWatchlistSymbolRepository.TryGetSymbolsAsync(cancellationToken);

            // The context symbol is appended when the repository lacks it, so it can still be
            // selected. For repository symbols B and C with A in the context, the list becomes A,
            // B, C when their SortingName values sort in that order.
            Symbols = symbols.AppendIf(!symbols.Contains(_symbolContext.Value), _symbolContext.Value)
                .OrderBy(s => s.SortingName)
                .Select(symbol => _viewModelFactory.Create(symbol))
                .ToArray();

            UpdateSelectedSymbol();
        }

        private void DisposeCancellationToken()
        {
            _cancellationToken?.Cancel();
            _cancellationToken = null;
        }

        /// <summary>
        /// Any pending load is cancelled before the handlers are removed and the items are
        /// disposed.
        /// </summary>
        public virtual void Dispose()
        {
            DisposeCancellationToken();
            _selectedSymbol.Dispose();
            // ReSharper disable once InconsistentlySynchronizedField
            _allWatchlistSymbolRepository.Changed -= RefreshSymbols;
            _symbolContext.ValueChanged -= UpdateSelectedSymbol;
            Symbols.DisposeAll();
        }
    }
}

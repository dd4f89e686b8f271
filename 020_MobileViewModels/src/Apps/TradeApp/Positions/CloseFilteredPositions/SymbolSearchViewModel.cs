/*
 * Lets the user pick which symbols' positions are included. It keeps a set of selected symbol ids
 * and pushes that set into the shared positions filter whenever it changes. The search text drives
 * a symbol filter, and each filter change resets the selection to exactly the symbols now visible.
 * Visible symbols are shown as selectable rows that share the selected-id set. The toggle command
 * either selects every visible symbol or clears the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Collections;
using Common.ViewModels.Collections;
using Core.Container;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolSearchViewModel))]
    public class SymbolSearchViewModel : ViewModel, ISymbolSearchViewModel, IRepositoryItemsChangedEventListener
    {
        private readonly IMobileThreadSafeField<bool> _allSymbolsSelectedField;
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IFilteredRepositoryItemsCollection<ISymbol> _filteredSymbolModels;
        private readonly IPositionsFilter _positionsFilter;
        private readonly IViewModelCollection<ISelectableSymbolViewModel> _selectableSymbolViewModels;
        private readonly RepositoryItemsCollection<long> _selectedSymbolModelIds;
        private readonly ISymbolModelFilter _symbolModelFilter;
        private readonly IDisposableRepositoryItems<ISymbol> _symbolModels;
        private readonly IMobileThreadSafeField<string> _symbolSearchTextField;

        public SymbolSearchViewModel(
            IDisposableRepositoryItems<ISymbol> symbolModels,
            IPositionsFilter positionsFilter,
            IFactory<ISymbolModelFilter> symbolModelFilterFactory,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IFactory<ISymbol, IRepositoryItemsCollection<long>, ISelectableSymbolViewModel> selectableSymbolViewModelFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _symbolModelFilter = symbolModelFilterFactory.Create();
            _symbolModels = symbolModels;
            _positionsFilter = positionsFilter;
            _filteredSymbolModels = filteredRepositoryItemsCollectionFactory.Create(_symbolModels, _symbolModelFilter);

            // The selection starts with every symbol id, so at first all positions pass the filter
            // and AreAllSymbolsSelected starts true whenever any symbol exists.
            _selectedSymbolModelIds = new RepositoryItemsCollection<long>(_symbolModels.Select(model => model.Id));
            // Each row gets the shared selected-id collection, so checking a row changes the same
            // set this view model listens to.
            _selectableSymbolViewModels = viewModelCollectionFactory.Create(
                _filteredSymbolModels,
                symbol => selectableSymbolViewModelFactory.Create(symbol, _selectedSymbolModelIds)
            );
            SelectableSymbolsList = _selectableSymbolViewModels.AsUIThreadCollection();

            // OnSymbolSearchText is given to the field, which is how a new search text reaches the
            // symbol filter.
            _symbolSearchTextField = MobileThreadSafeFields.CreateMutable<string>(this, OnSymbolSearchText);
            _allSymbolsSelectedField = MobileThreadSafeFields.CreateMutable(this, _symbolModels.Any());

            ClearSymbolSearchTextCommand = mobileRelayCommandFactory.Create(() => { SymbolSearchText = null; });
            // Toggling is enabled only while the search leaves at least one symbol visible.
            ToggleAreAllSymbolsSelectedCommand = mobileRelayCommandFactory.Create(ToggleAreAllSymbolsSelected,
                                                                             () => _filteredSymbolModels.Any());

            _symbolModelFilter.Changed += OnSymbolModelFilterChanged;
            // Registering as listener makes OnCollectionChanged run on each change of the
            // selection, whichever code makes it.
            _selectedSymbolModelIds.ChangedEvent.AddListener(this);
        }

        public void OnCollectionChanged()
        {
            // A fresh list copy is handed to the positions filter, and then the all-selected flag
            // is recomputed.
            _positionsFilter.SelectedSymbolModelIds = _selectedSymbolModelIds.ToList();
            UpdateAreAllSymbolsSelectedState();
        }

        public string SymbolSearchText
        {
            get => _symbolSearchTextField.Get();
            set => _symbolSearchTextField.Set(value, nameof(SymbolSearchText));
        }

        public bool AreAllSymbolsSelected
        {
            get => _allSymbolsSelectedField.Get();
            private set => _allSymbolsSelectedField.Set(value, nameof(AreAllSymbolsSelected));
        }

        public string FindSymbolHint => _brokerSpecificStringsProvider.FindSymbolHint;

        public IUIThreadCollection<ISelectableSymbolViewModel> SelectableSymbolsList { get; }

        public IMobileCommand ClearSymbolSearchTextCommand { get; }

        public IMobileCommand ToggleAreAllSymbolsSelectedCommand { get; }

        public void UpdatePositionsCount(IRepositoryItems<IPosition> filteredPositions)
        {
            // Each row's count comes from scanning all filtered positions and matching on symbol
            // id. A symbol with no position gets zero.
            _selectableSymbolViewModels.ForEach(vm =>
            {
                vm.SetPositionsCount(filteredPositions.Count(position => position.Symbol.Id == vm.SymbolModelId));
            });
        }

        private void OnSymbolSearchText(string value)
        {
            _symbolModelFilter.Text = value;

            // Clearing the text, for example through ClearSymbolSearchTextCommand, also recomputes
            // the flag explicitly.
            if (value == null)
            {
                UpdateAreAllSymbolsSelectedState();
            }
        }

        private void ToggleAreAllSymbolsSelected()
        {
            // The flag is flipped first and then decides the action. Going from true to false
            // clears the whole selection, hidden symbols included. Going from false to true
            // selects only the visible symbols.
            AreAllSymbolsSelected = !AreAllSymbolsSelected;
            if (AreAllSymbolsSelected)
            {
                CheckAllFilteredSymbols();
            }
            else
            {
                UncheckAllSymbols();
            }
        }

        private void UncheckAllSymbols()
        {
            _selectedSymbolModelIds.Clear();
        }

        private void CheckAllFilteredSymbols()
        {
            // Clearing first drops the ids of symbols hidden by the search, so the selection ends
            // up equal to the visible list.
            UncheckAllSymbols();
            _selectedSymbolModelIds.AddRange(_filteredSymbolModels.Select(model => model.Id));
        }

        private void OnSymbolModelFilterChanged()
        {
            // Any change of the search filter replaces the selection with the visible symbols. For
            // example, symbols 1, 2 and 3 filtered down to 2 leave only id 2 selected.
            CheckAllFilteredSymbols();
        }

        private void UpdateAreAllSymbolsSelectedState()
        {
            var symbolIds = _filteredSymbolModels
                .Select(model => model.Id)
                .ToList();

            // True only when something is visible and the selected ids are equivalent to the
            // visible ids. In the example above, selection {2} against visible {2} gives true,
            // while an empty search result gives false.
            AreAllSymbolsSelected = symbolIds.Any() && symbolIds.AreEquivalent(_selectedSymbolModelIds);
            ToggleAreAllSymbolsSelectedCommand.RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            _symbolModelFilter.Changed -= OnSymbolModelFilterChanged;
            _selectedSymbolModelIds.ChangedEvent.RemoveListener(this);

            // The injected symbol items are disposed here too, so this view model owns them.
            _symbolModels.Dispose();
            _filteredSymbolModels.Dispose();
            SelectableSymbolsList.Dispose();
            _symbolSearchTextField.Dispose();
            _allSymbolsSelectedField.Dispose();

            ClearSymbolSearchTextCommand.Dispose();
            ToggleAreAllSymbolsSelectedCommand.Dispose();
        }
    }
}

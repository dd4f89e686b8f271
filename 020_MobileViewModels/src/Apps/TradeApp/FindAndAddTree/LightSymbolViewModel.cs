/*
 * One row in the symbol search lists: it exposes a symbol's name and description and, when
 * selected, either toggles its inclusion or opens that symbol's overview page. The SymbolSelection
 * passed in fixes which of the two a tap does for this row, and the row owns its inclusion view
 * model and its command.
 */
using System.ComponentModel;
using Common.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewModel : ViewModel, ILightSymbolViewModel, INotifyPropertyChanged
    {
        private readonly INavigationService _navigationService;
        private readonly IFullScreenViewModel _parentViewModel;
        private readonly ISymbolOverviewMeasure _symbolOverviewMeasure;
        private readonly SymbolSelection _symbolSelection;

        public LightSymbolViewModel(
            ILightSymbol symbol,
            SymbolSelection symbolSelection,
            IFullScreenViewModel parentViewModel,
            IIncludableSymbolViewModelFactory includableSymbolViewModelFactory,
            INavigationService navigationService,
            ISymbolOverviewMeasure symbolOverviewMeasure)
        {
            _symbolSelection = symbolSelection;
            _navigationService = navigationService;
            _parentViewModel = parentViewModel;
            _symbolOverviewMeasure = symbolOverviewMeasure;

            // Name and Description are copied once here, so later changes on the symbol are not
            // reflected in the row.
            Symbol = symbol;
            Name = symbol.Name;
            Description = Symbol.Description;
            SelectCommand = new MobileRelayCommand(Select);

            // The inclusion view model is keyed by the symbol name and its asset class name.
            IncludableSymbolViewModel = includableSymbolViewModelFactory.Create(Name, symbol.AssetClass.Name);
        }

        public string Name { get; }

        public string Description { get; }

        public ILightSymbol Symbol { get; }

        public IMobileCommand SelectCommand { get; }

        public IIncludableSymbolViewModel IncludableSymbolViewModel { get; }

        private void Select()
        {
            // Any mode other than Enabled turns a tap into an inclusion toggle and skips
            // navigation entirely.
            if (_symbolSelection != SymbolSelection.Enabled)
            {
                IncludableSymbolViewModel.ToggleIsIncludedCommand.Execute();
                return;
            }

            // The measure is started before either navigation step runs.
            _symbolOverviewMeasure.StartInMainThread(Name);

            // The parent find page is closed before the overview page for this name is pushed.
            _navigationService.Close(_parentViewModel);

            var parameters = new SymbolOverviewViewModelParameters
            {
                SymbolName = Name
            };

            _navigationService.Push(typeof(SymbolOverviewViewModel), parameters);
        }

        /// <summary>
        /// Disposes only what the row created; the symbol and the services are left alone.
        /// </summary>
        public void Dispose()
        {
            IncludableSymbolViewModel.Dispose();

            SelectCommand.Dispose();
        }
    }
}

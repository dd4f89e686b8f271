/*
 * Symbol positions tab toolbar. Unlike the main positions tab, it adds nothing to what the
 * positions base creates, so it holds only the aggregate and unaggregate items.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Positions {
    public class SymbolPositionsTabViewModelToolbarItemsProvider : PositionsTabViewModelToolbarItemsProviderBase, ISymbolPositionsTabViewModelToolbarItemsProvider {
        public SymbolPositionsTabViewModelToolbarItemsProvider(IFactory<IAggregatePositionsToolbarItemViewModel> aggregatePositionsViewModelFactory,
            IFactory<IUnaggregatePositionsToolbarItemViewModel> unaggregatePositionsItemViewModelFactory) 
            : base(aggregatePositionsViewModelFactory, unaggregatePositionsItemViewModelFactory) {
        }
    }
}

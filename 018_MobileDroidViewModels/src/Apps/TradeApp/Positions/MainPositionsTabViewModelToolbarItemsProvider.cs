/*
 * Main positions tab toolbar. The positions base supplies the aggregate and unaggregate items, and
 * this constructor then appends a find-and-add-symbols item. That gives three items in that order.
 */
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Positions {
    public class MainPositionsTabViewModelToolbarItemsProvider : PositionsTabViewModelToolbarItemsProviderBase, IMainPositionsTabViewModelToolbarItemsProvider {
        public MainPositionsTabViewModelToolbarItemsProvider(IFactory<IAggregatePositionsToolbarItemViewModel> aggregatePositionsViewModelFactory,
            IFactory<IUnaggregatePositionsToolbarItemViewModel> unaggregatePositionsItemViewModelFactory,
            IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory)
            : base(aggregatePositionsViewModelFactory, unaggregatePositionsItemViewModelFactory) {
            // This runs after the base constructor, so the item lands third, and the base Dispose
            // releases it together with the other two.
            TabToolbarItemViewModelCollection.Add(findAndAddSymbolsToolbarItemViewModelFactory.Create());
        }
    }
}

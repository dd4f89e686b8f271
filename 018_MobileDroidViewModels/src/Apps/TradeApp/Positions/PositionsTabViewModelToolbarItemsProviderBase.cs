/*
 * Shared base for the positions tabs. It creates one aggregate-positions item and one
 * unaggregate-positions item from the injected factories and keeps them in a list in that order.
 * When the provider is disposed, it hands the whole list to DisposeAll.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Positions {
    public abstract class PositionsTabViewModelToolbarItemsProviderBase : IPositionsTabViewModelToolbarItemsProvider {
        protected PositionsTabViewModelToolbarItemsProviderBase(IFactory<IAggregatePositionsToolbarItemViewModel> aggregatePositionsViewModelFactory,
                                                             IFactory<IUnaggregatePositionsToolbarItemViewModel> unaggregatePositionsItemViewModelFactory) {
            var aggregatePositionsViewModel = aggregatePositionsViewModelFactory.Create();
            var unaggregatePositionsItemViewModel = unaggregatePositionsItemViewModelFactory.Create();
            // These two items always come first. A subclass can only append after them.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel> {aggregatePositionsViewModel, unaggregatePositionsItemViewModel };
        }

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        /// <summary>
        /// Releases every item in the list, including any that a subclass appended.
        /// </summary>
        public void Dispose() {
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}

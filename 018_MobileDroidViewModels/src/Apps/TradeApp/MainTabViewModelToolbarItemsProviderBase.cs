/*
 * Shared base for the main trade tabs. Each provider owns a list holding one find-and-add-symbols
 * item, created at construction. Disposing the provider passes every item in that list to
 * DisposeAll.
 */
using System.Collections.Generic;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs.TabToolbarItems;
using Mobile.ViewModels.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp {
    public abstract class MainTabViewModelToolbarItemsProviderBase : ITabViewModelToolbarItemsProvider {
        protected MainTabViewModelToolbarItemsProviderBase(IFactory<IFindAndAddSymbolsToolbarItemViewModel> findAndAddSymbolsToolbarItemViewModelFactory) {
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel> {findAndAddSymbolsToolbarItemViewModelFactory.Create()};
        }

        /// <summary>
        /// The property has only a getter, but the list itself can still be changed, and Dispose
        /// releases whatever the list holds at that time.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public void Dispose() {
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}

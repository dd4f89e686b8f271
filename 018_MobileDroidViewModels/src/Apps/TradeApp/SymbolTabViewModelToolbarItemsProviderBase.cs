/*
 * Base for the per-symbol tabs. The item list starts empty, and Dispose passes whatever the list
 * holds to DisposeAll, so a subclass that adds nothing shows no toolbar items.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.TabToolbarItems;
namespace Mobile.Droid.ViewModels.Apps.TradeApp {
    public abstract class SymbolTabViewModelToolbarItemsProviderBase : ITabViewModelToolbarItemsProvider {
        protected SymbolTabViewModelToolbarItemsProviderBase() {
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>();
        }

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        public void Dispose() {
            TabToolbarItemViewModelCollection.DisposeAll();
        }
    }
}

/*
 * Supplies the toolbar for blotter target details. The constructor creates a one-item list holding
 * a new symbol aliases settings item from the factory, and Dispose disposes every item in that
 * list.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.Blotter.Items.Target
{
    [Export(InstanceKind.PerDependency, typeof(IBlotterTargetToolbarItemsProvider))]
    public class BlotterTargetToolbarToolbarItemsProvider : IBlotterTargetToolbarItemsProvider
    {
        public BlotterTargetToolbarToolbarItemsProvider(IFactory<IBlotterTargetSymbolAliasesToolbarItemViewModel> settingsToolbarItemFactory)
        {
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
            {
                settingsToolbarItemFactory.Create()
            };
        }

        public void Dispose()
        {
            TabToolbarItemViewModelCollection.DisposeAll();
        }

        /// <summary>
        /// The list is filled only in the constructor. The details view model exposes it through a
        /// read-only list property.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
    }
}

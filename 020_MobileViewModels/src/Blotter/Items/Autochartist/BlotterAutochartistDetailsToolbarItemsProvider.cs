/*
 * Holds the toolbar items for the blotter's Autochartist details page. It is one instance per
 * lifetime scope, built with a single settings item from the factory.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp;
using Mobile.ViewModels.TabToolbarItems;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IBlotterAutochartistDetailsToolbarItemsProvider))]
    public class BlotterAutochartistDetailsToolbarItemsProvider : IBlotterAutochartistDetailsToolbarItemsProvider
    {
        public BlotterAutochartistDetailsToolbarItemsProvider(IFactory<IAutoChartistSymbolAliasesToolbarItemViewModel> settingsToolbarItemFactory)
        {
            // The list is filled once in the constructor with exactly one item. Every consumer in
            // the same scope sees this same list.
            TabToolbarItemViewModelCollection = new List<IToolbarItemViewModel>
            {
                settingsToolbarItemFactory.Create()
            };
        }

        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }

        /// <summary>
        /// Disposes every item in the shared list. Consumers that still hold the list would then be
        /// holding disposed items.
        /// </summary>
        public void Dispose() => TabToolbarItemViewModelCollection.DisposeAll();
    }
}

/*
 * Adds a toolbar to the shared Autochartist details view model for use from the blotter. Every
 * constructor dependency except the toolbar provider passes straight to the base, which does the
 * page's work. Instances are built by BlotterAutochartistDetailsViewModelFactory, which supplies
 * the runtime autochartist, symbol name and source tag.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Blotter.Items.Autochartist.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.Trade;
using Mobile.ViewModels.Symbols.Watcher;
using Mobile.ViewModels.TabToolbarItems;
using System.Collections.Generic;

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    [Export(InstanceKind.PerDependency, typeof(IBlotterAutochartistDetailsViewModel))]
    public class BlotterAutochartistDetailsViewModel : AutochartistDetailsViewModel, IBlotterAutochartistDetailsViewModel
    {
        /// <summary>
        /// Kept only to expose its list. This class does not dispose it.
        /// </summary>
        private readonly IBlotterAutochartistDetailsToolbarItemsProvider _toolbarItemsProvider;

        /// <summary>
        /// The argument order must match the base constructor. The autochartist, symbolName and
        /// methodName vary per page, while the rest come from the factory.
        /// </summary>
        public BlotterAutochartistDetailsViewModel(
            IAutochartist autochartist,
            string symbolName,
            string methodName,
            IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
            ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAutochartistTradeViewModelFactory autochartistTradeViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IBlotterAutochartistDetailsToolbarItemsProvider toolbarItemsProvider)
            : base(
                autochartist,
                symbolName,
                methodName,
                autochartistViewModelFactory,
                symbolTradeWithInfoViewModelFactory,
                symbolContextFactoryWithoutLifetimeScope,
                symbolContextWatcherFactory,
                mobileRelayCommandFactory,
                autochartistTradeViewModelFactory,
                privateCancellationTokenFactory)
        {
            _toolbarItemsProvider = toolbarItemsProvider;
        }

        /// <summary>
        /// Returns the provider's own List typed as IReadOnlyList rather than a copy. Changes to
        /// the provider's list therefore show here, and the items belong to the provider.
        /// </summary>
        public IReadOnlyList<IToolbarItemViewModel> ToolbarItems => _toolbarItemsProvider.TabToolbarItemViewModelCollection;
    }
}

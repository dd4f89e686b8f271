/*
 * A singleton factory that creates blotter Autochartist details pages with new rather than through
 * the container. This lets the three per-call values (the autochartist, the symbol name and the
 * source tag) be combined with dependencies received once at construction. In this document,
 * AutochartistItemViewModel.ShowDetails calls it and pushes the result onto navigation.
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

namespace Mobile.ViewModels.Blotter.Items.Autochartist
{
    /// <summary>
    /// With a single factory instance, every details page it creates receives the same captured
    /// dependency objects. That includes one shared toolbar items provider, so all pages expose the
    /// same toolbar list.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBlotterAutochartistDetailsViewModelFactory))]
    public class BlotterAutochartistDetailsViewModelFactory : IBlotterAutochartistDetailsViewModelFactory
    {
        /// <summary>
        /// These fields exist only to be forwarded. Each one maps to one
        /// BlotterAutochartistDetailsViewModel constructor parameter.
        /// </summary>
        private readonly IAutochartistTradeViewModelFactory _autochartistTradeViewModelFactory;
        private readonly IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> _autochartistViewModelFactory;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        private readonly ISymbolContextFactoryWithoutLifetimeScope _symbolContextFactoryWithoutLifetimeScope;
        private readonly ISymbolContextWatcherFactory _symbolContextWatcherFactory;
        private readonly ISymbolTradeWithInfoViewModelFactory _symbolTradeWithInfoViewModelFactory;
        /// <summary>
        /// This provider is resolved once, when the factory is built. All details pages reuse it
        /// rather than getting one each.
        /// </summary>
        private readonly IBlotterAutochartistDetailsToolbarItemsProvider _toolbarItemsProvider;

        /// <summary>
        /// Stores each dependency unchanged and does no other work, so building the factory has no
        /// side effects.
        /// </summary>
        public BlotterAutochartistDetailsViewModelFactory(
            IFactory<IAutochartist, ISymbolContext, IExtendedAutochartistViewModel> autochartistViewModelFactory,
            ISymbolTradeWithInfoViewModelFactory symbolTradeWithInfoViewModelFactory,
            ISymbolContextFactoryWithoutLifetimeScope symbolContextFactoryWithoutLifetimeScope,
            ISymbolContextWatcherFactory symbolContextWatcherFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IAutochartistTradeViewModelFactory autochartistTradeViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IBlotterAutochartistDetailsToolbarItemsProvider toolbarItemsProvider)
        {
            _autochartistViewModelFactory = autochartistViewModelFactory;
            _symbolTradeWithInfoViewModelFactory = symbolTradeWithInfoViewModelFactory;
            _symbolContextFactoryWithoutLifetimeScope = symbolContextFactoryWithoutLifetimeScope;
            _symbolContextWatcherFactory = symbolContextWatcherFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _autochartistTradeViewModelFactory = autochartistTradeViewModelFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _toolbarItemsProvider = toolbarItemsProvider;
        }

        /// <summary>
        /// The call arguments are positional and must match the details view model's constructor
        /// order. Swapping two arguments of the same type, such as symbolName and methodName, would
        /// still compile but would pass the wrong values. A new page is returned on every call, and
        /// the caller takes it.
        /// </summary>
        public IBlotterAutochartistDetailsViewModel Create(IAutochartist autochartist, string symbolName, string methodName)
            => new BlotterAutochartistDetailsViewModel(
                autochartist,
                symbolName,
                methodName,
                _autochartistViewModelFactory,
                _symbolTradeWithInfoViewModelFactory,
                _symbolContextFactoryWithoutLifetimeScope,
                _symbolContextWatcherFactory,
                _mobileRelayCommandFactory,
                _autochartistTradeViewModelFactory,
                _privateCancellationTokenFactory,
                _toolbarItemsProvider);
    }
}

/*
 * A single shared factory that builds SymbolTradeWithInfoViewModel instances directly with new.
 * Each build combines the per-call arguments (symbol context, button statuses and methodName) with
 * six services received once from the container. No state is kept between calls, so one instance
 * can serve every caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Apps.TradeApp.Orders.Sizes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Symbols.Trade
{
    [Export(InstanceKind.Single, typeof(ISymbolTradeWithInfoViewModelFactory))]
    public class SymbolTradeWithInfoViewModelFactory:ISymbolTradeWithInfoViewModelFactory
    {
        private readonly INavigationCommandFactory _navigationCommandFactory;
        private readonly INavigationService _navigationService;
        private readonly ISizeContextFactory _sizeContextFactory;
        private readonly ISizePersistenceServiceFactory _sizePersistenceServiceFactory;
        private readonly ISymbolTradeHeaderViewModelFactory _symbolTradeHeaderViewModelFactory;
        private readonly ISymbolTradeViewModelFactory _symbolTradeViewModelFactory;
        /// <summary>
        /// Dependencies are captured once; because the factory is registered as Single, every view
        /// model it builds receives these same factory and service instances.
        /// </summary>
        public SymbolTradeWithInfoViewModelFactory(
            ISymbolTradeViewModelFactory symbolTradeViewModelFactory,
            ISizeContextFactory sizeContextFactory,
            ISizePersistenceServiceFactory sizePersistenceServiceFactory,
            ISymbolTradeHeaderViewModelFactory symbolTradeHeaderViewModelFactory,
            INavigationCommandFactory navigationCommandFactory,
            INavigationService navigationService)
        {
            _symbolTradeViewModelFactory = symbolTradeViewModelFactory;
            _sizeContextFactory = sizeContextFactory;
            _sizePersistenceServiceFactory = sizePersistenceServiceFactory;
            _symbolTradeHeaderViewModelFactory = symbolTradeHeaderViewModelFactory;
            _navigationCommandFactory = navigationCommandFactory;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Returns a new view model on every call and keeps no reference to it, so releasing it is
        /// left to the caller. The arguments are passed by position, so their order must match the
        /// SymbolTradeWithInfoViewModel constructor.
        /// </summary>
        public ISymbolTradeWithInfoViewModel Create(ISymbolContext symbolContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus, string methodName)
        {
            return new SymbolTradeWithInfoViewModel(symbolContext, favoriteButtonStatus, statusButtonStatus, methodName, _symbolTradeViewModelFactory, _sizeContextFactory, _sizePersistenceServiceFactory, _symbolTradeHeaderViewModelFactory, _navigationCommandFactory, _navigationService);
        }
    }
}

/*
 * Creates trade-screen header view models. It combines the per-screen symbol and size contexts and
 * button states given to Create with the two child factories it received at construction. Each
 * call constructs a new header directly, so the container does not build the header, and every
 * header shares the same factory instances.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade.Quotes;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// Single; it holds only factories, and the per-screen contexts and button states are passed
    /// to Create.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolTradeHeaderViewModelFactory))]
    public class SymbolTradeHeaderViewModelFactory : ISymbolTradeHeaderViewModelFactory
    {
        private readonly IFactory<ISymbolContext, ISymbolInfoViewModelPerDependency> _symbolInfoViewModelFactory;
        private readonly IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> _symbolTradeQuotesViewModelFactory;

        public SymbolTradeHeaderViewModelFactory(IFactory<ISymbolContext, ISymbolInfoViewModelPerDependency> symbolInfoViewModelFactory,
            IFactory<ISymbolContext, ISizeContext, ISymbolTradeQuotesViewModel> symbolTradeQuotesViewModelFactory)
        {
            _symbolInfoViewModelFactory = symbolInfoViewModelFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
        }
        
        /// <summary>
        /// Each call returns a separate header that the caller owns; its quotes stay null until the
        /// caller runs Activate, and the caller must run Dispose, since the header holds disposable
        /// child view models.
        /// </summary>
        public ISymbolTradeHeaderViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus)
        {
            return new SymbolTradeHeaderViewModel(symbolContext, sizeContext, favoriteButtonStatus, statusButtonStatus, _symbolInfoViewModelFactory, _symbolTradeQuotesViewModelFactory);
        }
    }
}

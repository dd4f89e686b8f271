/*
 * Creates per-symbol trade view models. It passes the screen-specific symbol context, size context
 * and method name from Create together with the four shared dependencies it holds. Each call
 * builds a new instance with new, so the container only wires this factory and not the view models
 * it returns. The quick trade service and tutorial source it hands over are read only once, inside
 * the created view model's constructor.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Symbols.Trade.QuickTrade;
using Mobile.ViewModels.Symbols.Trade.RegularTrade;
using Mobile.ViewModels.Services.QuickTrade;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// Single; it holds only shared services, and per-screen values go through Create.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolTradeViewModelFactory))]
    public class SymbolTradeViewModelFactory : ISymbolTradeViewModelFactory
    {
        private readonly IFactory<ISymbolContext, ISymbolRegularTradeViewModel> _symbolRegularTradeViewModelFactory;
        private readonly ISymbolQuickTradeViewModelFactory _symbolQuickTradeViewModelFactory;
        /// <summary>
        /// Shared with every created view model; each one reads its IsQuickTradeEnabled only at
        /// creation time.
        /// </summary>
        private readonly IQuickTradeService _quickTradeService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public SymbolTradeViewModelFactory(IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
            ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
            IQuickTradeService quickTradeService,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _symbolRegularTradeViewModelFactory = symbolRegularTradeViewModelFactory;
            _symbolQuickTradeViewModelFactory = symbolQuickTradeViewModelFactory;
            _quickTradeService = quickTradeService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        }
        
        /// <summary>
        /// Returns a new view model on each call, which the caller activates, deactivates and
        /// disposes. The method name passes untouched to the quick trade view model factory.
        /// </summary>
        public ISymbolTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName)
        {
            return new SymbolTradeViewModel(symbolContext, sizeContext, methodName, _symbolRegularTradeViewModelFactory,
                _symbolQuickTradeViewModelFactory, _quickTradeService, _tutorialAvailabilityValueSource);
        }
    }
}

/*
 * Creates units view models for a size context and a symbol context. It passes each one the shared
 * predefined-sizes source factory, size-kind factory, constraints observer factory, validator,
 * quick trade service and tutorial source. It is a single instance, so every UnitsViewModel shares
 * these dependencies and only the two contexts change per call.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Orders.Volume;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    [Export(InstanceKind.Single, typeof(IUnitsViewModelFactory))]
    public class UnitsViewModelFactory : IUnitsViewModelFactory
    {
        /// <summary>
        /// Used by each view model to build its predefined units source for its own symbol context.
        /// </summary>
        private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
        /// <summary>
        /// Passed through to each view model, where it decides whether the label shows measurement
        /// units.
        /// </summary>
        private readonly IQuickTradeService _quickTradeService;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly ISizeViewModelValidator _sizeViewModelValidator;
        private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> _symbolContextSizeConstraintsObserverFactory;

        public UnitsViewModelFactory(IPredefinedSizesSourceFactory predefinedSizesSourceFactory, IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory, IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory, ISizeViewModelValidator sizeViewModelValidator, IQuickTradeService quickTradeService, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
            _sizeViewModelValidator = sizeViewModelValidator;
            _quickTradeService = quickTradeService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        }

        /// <summary>
        /// Each call builds a new UnitsViewModel. That view model subscribes to units-constraint
        /// events in its constructor and removes the handler in Dispose, so the caller should
        /// dispose it when done.
        /// </summary>
        public IUnitsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new UnitsViewModel(symbolContext, _symbolContextSizeConstraintsObserverFactory, sizeContext, _predefinedSizesSourceFactory, _sizeKindValueSourceFactory, _sizeViewModelValidator, _quickTradeService, _tutorialAvailabilityValueSource);
        }
    }
}

/*
 * Creates stake view models for a size context and a symbol context. It hands each one the
 * factories, account info, translator, validator and tutorial source that this factory receives
 * once. As a single instance it shares all of these across every StakeViewModel it makes; only the
 * two contexts differ per call.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Orders.Volume;
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    [Export(InstanceKind.Single, typeof(IStakeViewModelFactory))]
    public class StakeViewModelFactory : IStakeViewModelFactory
    {
        private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly ISizeViewModelValidator _sizeViewModelValidator;
        /// <summary>
        /// Passed on as the factory itself; no observer is built here.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> _symbolContextSizeConstraintsObserverFactory;
        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
        /// <summary>
        /// Passed to each stake view model, whose label reads the deposit asset name from it.
        /// </summary>
        private readonly ITradingAccountInfo _trader;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public StakeViewModelFactory(IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory,
            ITradingAccountInfo trader, ISymbolNameTranslatorService symbolNameTranslatorService, ISizeViewModelValidator sizeViewModelValidator, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
            _trader = trader;
            _symbolNameTranslatorService = symbolNameTranslatorService;
            _sizeViewModelValidator = sizeViewModelValidator;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        }

        /// <summary>
        /// Each call builds a new StakeViewModel, with arguments in the order of that constructor
        /// rather than the order of this class's fields. The new view model subscribes to
        /// constraint events in its constructor and removes that handler in Dispose, so whoever
        /// receives it should dispose it.
        /// </summary>
        public IStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new StakeViewModel(symbolContext, _symbolContextSizeConstraintsObserverFactory, sizeContext, _predefinedSizesSourceFactory, _sizeKindValueSourceFactory, _trader, _symbolNameTranslatorService, _sizeViewModelValidator, _tutorialAvailabilityValueSource);
        }
    }
}

/*
 * Builds FakeStakeViewModel instances for a given size context and symbol context. The container
 * registers the factory as a single instance, so the dependencies captured in its constructor are
 * handed to every view model it creates; only the two contexts vary per call.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.Domain.Tutorial;

namespace Mobile.ViewModels.Controls.SizeControl.FakeStakeControl
{
    /// <summary>
    /// Callers supply the size and symbol contexts; everything else comes from the factory's own
    /// dependencies.
    /// </summary>
    public interface IFakeStakeViewModelFactory
    {
        IFakeStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext);
    }
    
    [Export(InstanceKind.Single, typeof(IFakeStakeViewModelFactory))]
    public class FakeStakeViewModelFactory : IFakeStakeViewModelFactory
    {
        private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly ISizeViewModelValidator _sizeViewModelValidator;
        /// <summary>
        /// These same validator and tutorial availability instances are shared by every view model
        /// this factory builds.
        /// </summary>
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
        /// <summary>
        /// Passed on as a factory keyed by symbol context rather than as a built observer.
        /// </summary>
        private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> _symbolContextSizeConstraintsObserverFactory;

        public FakeStakeViewModelFactory(
            IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory,
            ISizeViewModelValidator sizeViewModelValidator,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
            _sizeViewModelValidator = sizeViewModelValidator;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        }

        /// <summary>
        /// Each call constructs a new view model. The factory keeps no reference to it, so
        /// disposing it, which removes its lots constraint handler, is up to the caller.
        /// </summary>
        public IFakeStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext) =>
            new FakeStakeViewModel(
                symbolContext,
                _symbolContextSizeConstraintsObserverFactory,
                sizeContext,
                _predefinedSizesSourceFactory,
                _sizeKindValueSourceFactory,
                _sizeViewModelValidator,
                _tutorialAvailabilityValueSource);
    }
}

/*
 * Builds a predefined-sizes source for one of three size kinds by pairing a new kind-specific
 * strategy with a symbol context. Each public method picks a strategy. The factory of size
 * factories wraps that strategy in a size factory, and the source factory joins the size factory
 * with the context.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    /// <summary>
    /// One instance per lifetime scope. Each Create call still builds a fresh strategy, factory
    /// and source.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, typeof(IPredefinedSizesSourceFactory))]
    public class PredefinedSizesSourceFactory : IPredefinedSizesSourceFactory
    {
        private readonly IFactory<IPredefinedSizeFactoryStrategy, IPredefinedSizesFactory> _predefinedSizesFactoryFactory;
        private readonly IFactory<ISymbolContext, IPredefinedSizesFactory, IPredefinedSizesSource> _predefinedSizesSourceFactory;

        public PredefinedSizesSourceFactory(IFactory<IPredefinedSizeFactoryStrategy, IPredefinedSizesFactory> predefinedSizesFactoryFactory, IFactory<ISymbolContext, IPredefinedSizesFactory, IPredefinedSizesSource> predefinedSizesSourceFactory)
        {
            _predefinedSizesFactoryFactory = predefinedSizesFactoryFactory;
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
        }

        public IPredefinedSizesSource CreatePredefinedStakesSource(ISymbolContext symbolContext)
        {
            // The strategy is made with new, not resolved from the container, so it receives no
            // injected dependencies.
            return CreateSizeSourceFromStrategy(new StakeControl.PredefinedStakesFactoryStrategy(), symbolContext);
        }

        public IPredefinedSizesSource CreatePredefinedLotsSource(ISymbolContext symbolContext)
        {
            return CreateSizeSourceFromStrategy(new LotsControl.PredefinedLotsFactoryStrategy(), symbolContext);
        }

        public IPredefinedSizesSource CreatePredefinedUnitsSource(ISymbolContext symbolContext)
        {
            return CreateSizeSourceFromStrategy(new UnitsControl.PredefinedUnitsFactoryStrategy(), symbolContext);
        }

        /// <summary>
        /// The order matters: the strategy is turned into an IPredefinedSizesFactory first, because
        /// the source factory takes the finished size factory and not the strategy.
        /// </summary>
        private IPredefinedSizesSource CreateSizeSourceFromStrategy(IPredefinedSizeFactoryStrategy strategy, ISymbolContext symbolContext)
        {
            var factory = _predefinedSizesFactoryFactory.Create(strategy);

            return _predefinedSizesSourceFactory.Create(symbolContext, factory);
        }
    }
}

using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.Gsl;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.TakeProfit;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// Contract for modify market order min distance value source factory.
    /// </summary>
    /// <seealso cref="IModifyMarketOrderMinDistanceValueSourcesFactory" />
    public interface IModifyMarketOrderMinDistanceValueSourcesFactory
    {
        /// <summary>
        /// Creates the min stop loss distance value source.
        /// </summary>
        /// <param name="symbolContext">The symbol context.</param>
        /// <param name="positionContext">The position context.</param>
        /// <returns>The created min stop loss distance value source.</returns>
        IValueSourcePerDependency<decimal?> CreateMinStopLossDistanceValueSource(
            ISymbolContext symbolContext,
            IPositionContext positionContext);

        /// <summary>
        /// Creates the min guaranteed stop loss distance value source.
        /// </summary>
        /// <param name="symbolContext">The symbol context.</param>
        /// <param name="positionContext">The position context.</param>
        /// <returns>The created min guaranteed stop loss distance value source.</returns>
        IValueSourcePerDependency<decimal?> CreateMinGuaranteedStopLossDistanceValueSource(
            ISymbolContext symbolContext,
            IPositionContext positionContext);

        /// <summary>
        /// Creates the min take profit distance value source.
        /// </summary>
        /// <param name="symbolContext">The symbol context.</param>
        /// <param name="positionContext">The position context.</param>
        /// <returns>The created min take profit distance value source.</returns>
        IValueSourcePerDependency<decimal?> CreateMinTakeProfitDistanceValueSource(
            ISymbolContext symbolContext,
            IPositionContext positionContext);
    }
    
    /// <summary>
    /// Default implementation of specified modify market order min distance value source factory
    /// </summary>
    /// <seealso cref="IModifyMarketOrderMinDistanceValueSourcesFactory" />
    [Export(InstanceKind.PerDependency, typeof(IModifyMarketOrderMinDistanceValueSourcesFactory))]
    public class ModifyMarketOrderMinDistanceValueSourcesFactory: IModifyMarketOrderMinDistanceValueSourcesFactory
    {
        /// <summary>
        /// Only the guaranteed stop loss source needs this wrapper factory; the stop loss and take
        /// profit sources use only the distance service.
        /// </summary>
        private readonly ICurrentGslDistanceValueSourceWrapperFactory _currentGslDistanceValueSourceWrapperFactory;
        private readonly IDistanceCalculationService _distanceCalculationService;

        public ModifyMarketOrderMinDistanceValueSourcesFactory(
            IDistanceCalculationService distanceCalculationService,
            ICurrentGslDistanceValueSourceWrapperFactory currentGslDistanceValueSourceWrapperFactory)
        {
            _distanceCalculationService = distanceCalculationService;
            _currentGslDistanceValueSourceWrapperFactory = currentGslDistanceValueSourceWrapperFactory;
        }

        /// <summary>
        /// Each call returns a new value source bound to the given symbol and position contexts.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateMinStopLossDistanceValueSource(
            ISymbolContext symbolContext,
            IPositionContext positionContext) => 
            new StopLossModifyMarketOrderMinDistanceValueSource(
                symbolContext,
                positionContext,
                _distanceCalculationService);
        
        /// <summary>
        /// Unlike the other two sources, this one also takes the current GSL distance wrapper
        /// factory.
        /// </summary>
        public IValueSourcePerDependency<decimal?> CreateMinGuaranteedStopLossDistanceValueSource(
            ISymbolContext symbolContext,
            IPositionContext positionContext) => 
            new GuaranteedStopLossModifyMarketOrderMinDistanceValueSource(
                symbolContext,
                positionContext,
                _distanceCalculationService,
                _currentGslDistanceValueSourceWrapperFactory);
        
        public IValueSourcePerDependency<decimal?> CreateMinTakeProfitDistanceValueSource(
            ISymbolContext symbolContext,
            IPositionContext positionContext) => 
            new TakeProfitModifyMarketOrderMinDistanceValueSource(
                symbolContext,
                positionContext,
                _distanceCalculationService);
    }
}

/*
 * Creates main-thread indicator instances. Each instance gets the shared series name provider,
 * series factory, controller factory and chart period context held by this factory, plus the
 * per-indicator values from a parameters object. One factory exists per lifetime scope, and it has
 * to be constructed on the main thread. Every returned instance is already activated, because the
 * instance's constructor applies the parameters and builds the first controller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Controllers.Indicators;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Series;

namespace Mobile.AlgoModel.PluginSystem
{
    [Export(InstanceKind.PerLifetimeScope, typeof(IMainThreadIndicatorInstanceFactory))]
    public class MainThreadIndicatorInstanceFactory : IMainThreadIndicatorInstanceFactory
    {
        private readonly IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController>
            _bigIndicatorControllerFactory;

        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IDataSeriesNameProvider _dataSeriesNameProvider;
        private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;

        public MainThreadIndicatorInstanceFactory(IDataSeriesNameProvider dataSeriesNameProvider,
            IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
            IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController> bigIndicatorControllerFactory,
            IChartFramePeriodContext chartFramePeriodContext)
        {
            // Asserts construction on the main thread, where the created instances' parameter
            // changes and disposal are also asserted.
            ThreadAssert.IsMain();
            _dataSeriesNameProvider = dataSeriesNameProvider;
            _indicatorDataSeriesFactory = indicatorDataSeriesFactory;
            _bigIndicatorControllerFactory = bigIndicatorControllerFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
        }

        public IMainThreadIndicatorInstance Create(MainThreadIndicatorInstanceParameters parameters)
        {
            // This may throw InvalidOperationException from the instance when the unique indicator
            // name is null or empty.
            var indicator = new MainThreadIndicatorInstance(parameters.UniqueIndicatorName, parameters.SymbolName,
                parameters.MainThreadDataManager, parameters.AlgoType, parameters.InstanceParameters,
                _dataSeriesNameProvider, _indicatorDataSeriesFactory, _bigIndicatorControllerFactory,
                _chartFramePeriodContext);
            return indicator;
        }
    }
}

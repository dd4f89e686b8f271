/*
 * Creates UI-thread indicator instances for a chart. The factory is registered as a single
 * instance. Its constructor must run on the UI thread, and it stores eight collaborators. Each
 * Create call passes the given settings and chart context, together with all of those
 * collaborators, into a new UIThreadIndicatorInstance. As a result, every instance it creates
 * shares the same dispatcher, registry, line factory, data-series factories and synchronization
 * factories. The main-thread indicator instance factory is held as a Lazy and is never resolved in
 * this class.
 */
using System;
using Common.Domain.DataSeries;
using JetBrains.Annotations;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;
using Mobile.ViewModels.Chart.Panels.Indicators.Lines;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.Single, "Chart", typeof(IUIIndicatorInstanceFactory))]
    public class UIIndicatorInstanceFactory : IUIIndicatorInstanceFactory
    {
        private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;

        private readonly IIndicatorDataSeriesSynchronizationServiceFactory _indicatorDataSeriesSynchronizationServiceFactory;

        private readonly IIndicatorRegistry _indicatorRegistry;

        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        /// <summary>
        /// Passed on unresolved, so the main-thread factory is only created when an instance reads
        /// its Value.
        /// </summary>
        private readonly Lazy<IMainThreadIndicatorInstanceFactory> _mainThreadIndicatorInstanceFactory;

        private readonly ISynchronizeIndicatorLineStylesUIThreadServiceFactory _synchronizeIndicatorLineStylesUIThreadServiceFactory;

        private readonly ISynchronizeIndicatorParameterValuesUIThreadServiceFactory _synchronizeIndicatorParameterValuesUIThreadServiceFactory;

        private readonly IUIThreadLineFactory _uiThreadLineFactory;

        /// <summary>
        /// The parameter order here differs from the argument order in Create. Only Create has to
        /// match the UIThreadIndicatorInstance constructor.
        /// </summary>
        public UIIndicatorInstanceFactory(
            IMainThreadDispatcher mainThreadDispatcher,
            IIndicatorRegistry indicatorRegistry,
            IUIThreadLineFactory uiThreadLineFactory,
            IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
            IIndicatorDataSeriesSynchronizationServiceFactory indicatorDataSeriesSynchronizationServiceFactory,
            Lazy<IMainThreadIndicatorInstanceFactory> mainThreadIndicatorInstanceFactory,
            ISynchronizeIndicatorParameterValuesUIThreadServiceFactory synchronizeIndicatorParameterValuesUIThreadServiceFactory,
            ISynchronizeIndicatorLineStylesUIThreadServiceFactory synchronizeIndicatorLineStylesUIThreadServiceFactory)
        {
            // The UI-thread check runs at construction. Because the factory is a single instance,
            // this limits the thread on which it is first resolved.
            ThreadAssert.IsUI();

            _mainThreadDispatcher = mainThreadDispatcher;
            _indicatorRegistry = indicatorRegistry;
            _uiThreadLineFactory = uiThreadLineFactory;
            _indicatorDataSeriesFactory = indicatorDataSeriesFactory;
            _indicatorDataSeriesSynchronizationServiceFactory = indicatorDataSeriesSynchronizationServiceFactory;
            _mainThreadIndicatorInstanceFactory = mainThreadIndicatorInstanceFactory;
            _synchronizeIndicatorParameterValuesUIThreadServiceFactory = synchronizeIndicatorParameterValuesUIThreadServiceFactory;
            _synchronizeIndicatorLineStylesUIThreadServiceFactory = synchronizeIndicatorLineStylesUIThreadServiceFactory;
        }

        /// <summary>
        /// Create itself asserts no thread and caches nothing: each call returns a new instance for
        /// the given settings and chart context.
        /// </summary>
        public IUIThreadIndicatorInstance Create(IUIThreadIndicatorSettings settings, IChartContext chartContext)
        {
            return new UIThreadIndicatorInstance(settings, chartContext, _mainThreadDispatcher, _indicatorRegistry,
                 _uiThreadLineFactory, _indicatorDataSeriesFactory, _indicatorDataSeriesSynchronizationServiceFactory, _mainThreadIndicatorInstanceFactory,
                 _synchronizeIndicatorParameterValuesUIThreadServiceFactory, _synchronizeIndicatorLineStylesUIThreadServiceFactory);
        }
    }
}

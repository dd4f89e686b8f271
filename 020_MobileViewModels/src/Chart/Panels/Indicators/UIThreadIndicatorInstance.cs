/*
 * Represents one chart indicator on the UI thread and builds its main-thread counterpart once the
 * chart data source is ready. The constructor creates the line styles and one UI-thread data
 * series per metadata line, then tries to create the counterpart. Each IsReadyChanged event tries
 * again until the creation has been scheduled once. The counterpart and a data series
 * synchronization service that links its series to the UI-thread series are built on the main
 * thread through the dispatcher. After the await, parameter value and line style synchronization
 * services are created and the ready value is published. Dispose tears down the UI-side services
 * and schedules disposal of the main-thread objects on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.DataSeries;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.PluginSystem;
using Mobile.CrossDomain.Metadata;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators.DataSeries;
using Mobile.ViewModels.Chart.Panels.Indicators.Lines;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IUIThreadIndicatorInstance))]
    public class UIThreadIndicatorInstance : IUIThreadIndicatorInstance
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIThreadIndicatorInstance));

        private readonly IChartContext _chartContext;
        private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;
        private readonly IIndicatorDataSeriesSynchronizationServiceFactory _indicatorDataSeriesSynchronizationServiceFactory;
        private readonly IIndicatorRegistry _indicatorRegistry;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly Lazy<IMainThreadIndicatorInstanceFactory> _mainThreadIndicatorInstanceFactory;
        private readonly IUIThreadIndicatorSettings _settings;
        private readonly ISynchronizeIndicatorLineStylesUIThreadServiceFactory _synchronizeIndicatorLineStylesUIThreadServiceFactory;
        private readonly ISynchronizeIndicatorParameterValuesUIThreadServiceFactory _synchronizeIndicatorParameterValuesUIThreadServiceFactory;
        /// <summary>
        /// Published only at the end of the creation path, after the main-thread instance and both
        /// UI-side synchronization services exist.
        /// </summary>
        private readonly UIThreadReadyValue<IMainThreadIndicatorInstance> _mainThreadIndicatorInstanceReadyValue = new UIThreadReadyValue<IMainThreadIndicatorInstance>();
        private readonly ParameterValues _uiThreadParameterValues = new ParameterValues();
        /// <summary>
        /// Ensures the main-thread instance is created at most once even if IsReadyChanged fires
        /// many times; it is set before the first await, so an event that arrives during the
        /// dispatch returns early, and it is never reset.
        /// </summary>
        private bool _creationScheduled;

        private IEnumerable<IndicatorDataSeries> _dataSeries;
        private IIndicatorDataSeriesSynchronizationService _indicatorDataSeriesSynchronizationService;
        private readonly IUIThreadLineStyles _lines;

        /// <summary>
        /// Written inside the main-thread dispatch and read on the UI thread once the await has
        /// completed.
        /// </summary>
        private IMainThreadIndicatorInstance _mainThreadIndicatorInstance;
        private ISynchronizeIndicatorLineStylesUIThreadService _synchronizeIndicatorLineStylesUIThreadService;
        private ISynchronizeIndicatorParameterValuesUIThreadService _synchronizeIndicatorParameterValuesUIThreadService;

        public UIThreadIndicatorInstance(IUIThreadIndicatorSettings settings,
                                         IChartContext chartContext,
                                         IMainThreadDispatcher mainThreadDispatcher,
                                         IIndicatorRegistry indicatorRegistry,
                                         IUIThreadLineFactory uiThreadLineFactory,
                                         IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
                                         IIndicatorDataSeriesSynchronizationServiceFactory indicatorDataSeriesSynchronizationServiceFactory,
                                         Lazy<IMainThreadIndicatorInstanceFactory> mainThreadIndicatorInstanceFactory,
                                         ISynchronizeIndicatorParameterValuesUIThreadServiceFactory synchronizeIndicatorParameterValuesUIThreadServiceFactory,
                                         ISynchronizeIndicatorLineStylesUIThreadServiceFactory synchronizeIndicatorLineStylesUIThreadServiceFactory)
        {
            // The constructor must run on the UI thread; the Settings and DataSeries accessors
            // assert the same.
            ThreadAssert.IsUI();

            _settings = settings;
            _chartContext = chartContext;
            _mainThreadDispatcher = mainThreadDispatcher;
            _indicatorRegistry = indicatorRegistry;
            _indicatorDataSeriesFactory = indicatorDataSeriesFactory;
            _indicatorDataSeriesSynchronizationServiceFactory = indicatorDataSeriesSynchronizationServiceFactory;
            _mainThreadIndicatorInstanceFactory = mainThreadIndicatorInstanceFactory;
            _synchronizeIndicatorParameterValuesUIThreadServiceFactory = synchronizeIndicatorParameterValuesUIThreadServiceFactory;
            _synchronizeIndicatorLineStylesUIThreadServiceFactory = synchronizeIndicatorLineStylesUIThreadServiceFactory;

            // Subscribing before the first attempt lets a data source that is not ready yet
            // trigger creation later, when its readiness changes.
            _chartContext.UIThreadChartDataSource.IsReadyChanged += TryToCreateMainThreadIndicatorInstanceInUIThread;

            // One UIThreadLine per configured line style, in the order of the settings.
            _lines = new UIThreadLineStyles(Settings.LineStyles.Select(uiThreadLineFactory.Create));
            _logger.Info($"Lines created for {nameof(UIThreadIndicatorInstance)} {Settings.Metadata.Name}: {_lines.Select(l => l.Type).JoinToString(", ")}");

            // The data series must exist before the creation attempt, because the attempt copies
            // DataSeries to pair it with the main-thread series.
            CreateDataSeries();
            // Starts creation right away when the data source is already ready; otherwise the
            // IsReadyChanged handler does it later.
            TryToCreateMainThreadIndicatorInstanceInUIThread();
        }

        public IUIThreadReadOnlyParameterValues ParameterValues => _uiThreadParameterValues;

        public IUIThreadReadyValue<IMainThreadIndicatorInstance> MainThreadIndicatorInstanceReadyValue => _mainThreadIndicatorInstanceReadyValue;

        public IUIThreadIndicatorSettings Settings
        {
            get
            {
                ThreadAssert.IsUI();
                return _settings;
            }
        }

        public IUIThreadReadOnlyLineStyles Lines => _lines;

        public IEnumerable<IndicatorDataSeries> DataSeries
        {
            get
            {
                ThreadAssert.IsUI();
                return _dataSeries;
            }

            private set
            {
                ThreadAssert.IsUI();
                _dataSeries = value;
            }
        }

        private void CreateDataSeries()
        {
            // One series per metadata line; ToArray fixes the set, so every read of DataSeries
            // returns the same objects, which the repository subscribes to and the Ichimoku clouds
            // look up by LineType.
            DataSeries = Settings.Metadata.Lines.Select(CreateIndicatorDataSeries).ToArray();
        }

        private IndicatorDataSeries CreateIndicatorDataSeries(LineMetadata lineMetadata)
        {
            return _indicatorDataSeriesFactory.Create(lineMetadata, Settings.Metadata, Settings.InstanceId, ThreadKind.UI);
        }

        /// <summary>
        /// Runs as async void from both the constructor and the IsReadyChanged event, so no caller
        /// awaits it.
        /// </summary>
        private async void TryToCreateMainThreadIndicatorInstanceInUIThread()
        {
            if (_creationScheduled || !_chartContext.UIThreadChartDataSource.IsReady)
            {
                return;
            }

            _creationScheduled = true;

            // Everything the main thread needs is read here on the UI thread, because Settings and
            // DataSeries assert the UI thread and cannot be used inside the dispatched lambda; the
            // parameter values are copied so the main-thread instance gets a snapshot.
            var uiThreadDataSeries = DataSeries.ToArray();
            var algoType = _indicatorRegistry.GetAlgoType(Settings.Metadata);
            var parameterValues = Settings.ParameterValues.CopyDictionary();
            var instanceId = Settings.InstanceId;
            var symbolName = _chartContext.SymbolName;
            // With the null-conditional chain, NotNull runs only when both sources exist; if
            // either source is null, dataManager is null.
            var dataManager = _chartContext.UIThreadChartDataSource?.MainThreadChartDataSource?.DataManager.NotNull();
            var mainThreadIndicatorInstanceParameters = new MainThreadIndicatorInstanceParameters(instanceId, symbolName, dataManager, algoType, parameterValues, Settings.LineStyles);
            // The code after this await creates the UI-side services and publishes the ready
            // value.
            await _mainThreadDispatcher.ExecuteAsync(() =>
            {
                CreateMainThreadIndicatorInstanceInMainThread(mainThreadIndicatorInstanceParameters, uiThreadDataSeries);
            });

            var mainThreadIndicatorInstance = _mainThreadIndicatorInstance.NotNull();

            _synchronizeIndicatorParameterValuesUIThreadService = _synchronizeIndicatorParameterValuesUIThreadServiceFactory.Create(_settings, _uiThreadParameterValues, mainThreadIndicatorInstance);
            _synchronizeIndicatorLineStylesUIThreadService = _synchronizeIndicatorLineStylesUIThreadServiceFactory.Create(_settings, _lines, mainThreadIndicatorInstance);

            // Set last, so anything that observes the ready value finds both synchronization
            // services already created.
            _mainThreadIndicatorInstanceReadyValue.UIThreadValue = mainThreadIndicatorInstance;
        }

        private void CreateMainThreadIndicatorInstanceInMainThread(MainThreadIndicatorInstanceParameters mainThreadIndicatorInstanceParameters, IndicatorDataSeries[] uiThreadDataSeries)
        {
            // The lazy factory is resolved on first use, here on the main thread.
            _mainThreadIndicatorInstance = _mainThreadIndicatorInstanceFactory.Value.Create(mainThreadIndicatorInstanceParameters);

            var mainThreadDataSeries = _mainThreadIndicatorInstance.DataSeries.ToArray();

            // Main-thread series come first and UI-thread series second; both arrays are in
            // metadata line order.
            _indicatorDataSeriesSynchronizationService = _indicatorDataSeriesSynchronizationServiceFactory.Create(mainThreadDataSeries, uiThreadDataSeries);
        }

        public void Dispose()
        {
            ThreadAssert.IsUI();

            // Detaching first stops any new creation attempt from starting during disposal.
            _chartContext.UIThreadChartDataSource.IsReadyChanged -= TryToCreateMainThreadIndicatorInstanceInUIThread;

            // Null-conditional because the services exist only if the data source became ready and
            // creation finished.
            _synchronizeIndicatorParameterValuesUIThreadService?.Dispose();
            _synchronizeIndicatorLineStylesUIThreadService?.Dispose();

            // The main-thread objects are disposed on their own thread; the call is not awaited,
            // so Dispose returns before they are released.
            _mainThreadDispatcher.ExecuteAsync(DisposeInMainThread);
        }

        private void DisposeInMainThread()
        {
            // Both fields are still null if creation never ran on the main thread.
            _indicatorDataSeriesSynchronizationService?.Dispose();
            _mainThreadIndicatorInstance?.Dispose();
        }
    }
}

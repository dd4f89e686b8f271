/*
 * Keeps one indicator attached to a main-thread data manager and rebuilds its controller whenever
 * its inputs change. Construction applies the parameter values and then activates, which hooks the
 * chart period and data manager events and builds the first controller. A parameter change, a
 * chart frame period update or an all-series change disposes the current controller, reconciles
 * DataSeries with the indicator's line metadata and creates a new controller. A
 * before-historical-change event only disposes the controller. Dispose unhooks everything and
 * drops the data manager, which is what IsActivated tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.DataSeries;
using Common.Domain.TestInstrumentation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Controllers.Indicators;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Indicators;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.CrossDomain.Metadata;
using Mobile.CrossDomain.Series;

namespace Mobile.AlgoModel.PluginSystem
{
    [Export(InstanceKind.PerDependency, typeof(IMainThreadIndicatorInstance))]
    public sealed class MainThreadIndicatorInstance : MemoryTrackingObject, IMainThreadIndicatorInstance
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainThreadIndicatorInstance));

        private readonly AlgoParameters _algoParameters;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IDataSeriesNameProvider _dataSeriesNameProvider;
        private readonly IIndicatorDataSeriesFactory _indicatorDataSeriesFactory;
        private readonly IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController>
            _mobileBigIndicatorControllerFactory;

        private readonly string _symbolName;
        /// <summary>
        /// Null whenever no controller is live: after a failure, after a historical-data notice or
        /// after deactivation.
        /// </summary>
        private IBigIndicatorController _bigIndicatorController;

        public MainThreadIndicatorInstance(string uniqueName, string symbolName, IMainThreadDataManager dataManager,
            AlgoType algoType, Dictionary<string, object> parameterValues,
            IDataSeriesNameProvider dataSeriesNameProvider, IIndicatorDataSeriesFactory indicatorDataSeriesFactory,
            IFactory<MobileBigIndicatorControllerParameters, IBigIndicatorController>
                mobileBigIndicatorControllerFactory, IChartFramePeriodContext chartFramePeriodContext)
        {
            _dataSeriesNameProvider = dataSeriesNameProvider;
            _indicatorDataSeriesFactory = indicatorDataSeriesFactory;
            // Starts empty; the reconciliation run by the first RecreateController, during
            // activation, fills it from the metadata lines.
            DataSeries = new List<IndicatorDataSeries>();
            _algoParameters = new AlgoParameters(algoType);
            UpdateIndicatorDataSeries();
            UniqueName = uniqueName;
            AlgoType = algoType;
            _symbolName = symbolName;
            _mobileBigIndicatorControllerFactory = mobileBigIndicatorControllerFactory;
            _chartFramePeriodContext = chartFramePeriodContext;

            // Runs before InternalActivate, so IsActivated is still false and no controller is
            // built here; activation then builds the first one with these values already applied.
            ModifyParameters(parameterValues);
            InternalActivate(dataManager);
        }

        private AlgoType AlgoType { get; }

        /// <summary>
        /// Activation state depends on DataManager alone, so clearing it in InternalDeactivate is
        /// what stops the handlers from rebuilding a controller.
        /// </summary>
        private bool IsActivated => DataManager != null;

        private IMainThreadDataManager DataManager { get; set; }

        private string UniqueName { get; }

        public IList<IndicatorDataSeries> DataSeries { get; private set; }

        /// <summary>
        /// Accepts any read-only dictionary; a Dictionary instance is passed on as is, and any
        /// other implementation is first copied into a new Dictionary.
        /// </summary>
        public void ModifyParameters(IReadOnlyDictionary<string, object> parameterValues)
        {
            if (parameterValues is Dictionary<string, object> dic)
            {
                ModifyParameters(dic);
                return;
            }

            ModifyParameters(parameterValues.ToDictionary(kvp => kvp.Key, kvp => kvp.Value));
        }

        private void OnChartFramePeriodUpdatedInMainThread()
        {
            if (IsActivated)
            {
                RecreateController();
            }
        }

        private void ModifyParameters(Dictionary<string, object> parameterValues)
        {
            ThreadAssert.IsMain();

            // Identical values are ignored, so a repeated call does not tear down and rebuild a
            // working controller.
            if (_algoParameters.AreParametersSame(parameterValues))
            {
                return;
            }

            _algoParameters.SetParameterValues(parameterValues);

            if (IsActivated)
            {
                RecreateController();
            }
        }

        private void InternalActivate(IMainThreadDataManager dataManager)
        {
            // A null or empty unique name is rejected because it goes into the series name
            // provider and the series factory, and UpdateIndicatorDataSeries does nothing without
            // it.
            if (string.IsNullOrEmpty(UniqueName))
            {
                throw new InvalidOperationException();
            }

            DataManager = dataManager;

            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodUpdatedInMainThread;

            DataManager.AllDataSeriesChanged += DataManagerOnAllDataSeriesChanged;
            DataManager.BeforeHistoricalDataChanged += DataManagerOnBeforeHistoricalDataChanged;

            RecreateController();
        }

        private void InternalDeactivate()
        {
            // The controller is disposed even when DataManager is already null, so deactivation
            // does not leave a live controller behind.
            DisposeController();

            if (DataManager == null)
                return;

            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodUpdatedInMainThread;

            DataManager.AllDataSeriesChanged -= DataManagerOnAllDataSeriesChanged;
            DataManager.BeforeHistoricalDataChanged -= DataManagerOnBeforeHistoricalDataChanged;
            // Clearing DataManager turns IsActivated false, so a later Dispose call does nothing.
            DataManager = null;
        }

        private void RecreateController()
        {
            DisposeController();

            // Disposal comes first, so an inactive instance ends up with no controller rather than
            // a stale one.
            if (!IsActivated)
                return;

            try
            {
                UpdateIndicatorDataSeries();

                _bigIndicatorController = CreateIndicatorController();
                // The failure handler is attached before CreateInstance, so a failure reported by
                // that call is logged and the controller is disposed.
                _bigIndicatorController.InstanceCreationFailed += OnControllerInstanceCreationFailed;
                _bigIndicatorController.CreateInstance();
            }
            catch (Exception exception)
            {
                // Exceptions thrown while reconciling series or building the controller take the
                // same path as a reported failure: they are logged and any controller is disposed.
                // The instance stays active but has no controller.
                OnControllerInstanceCreationFailed(exception);
            }
        }

        private void OnControllerInstanceCreationFailed(Exception exception)
        {
            _logger.Error(exception, "Can not create Indicator instance");
            DisposeController();
        }

        private void DataManagerOnBeforeHistoricalDataChanged()
        {
            // Only disposes; no new controller is built until another trigger calls
            // RecreateController, such as AllDataSeriesChanged, a frame period update or a
            // parameter change.
            DisposeController();
        }

        private void DataManagerOnAllDataSeriesChanged()
        {
            if (IsActivated)
            {
                RecreateController();
            }
        }

        private IBigIndicatorController CreateIndicatorController()
        {
            // The controller's inputs are read when it is built, including the current chart frame
            // period and the parameters resolved against the data manager, which is why a period
            // or parameter change needs a rebuild.
            var parameters = new MobileBigIndicatorControllerParameters(
                _symbolName, _chartFramePeriodContext.ChartFramePeriod, AlgoType, DataManager,
                _algoParameters.GetControllerParameters(DataManager),
                DataSeries
            );

            return _mobileBigIndicatorControllerFactory.Create(parameters);
        }

        private void DisposeController()
        {
            if (_bigIndicatorController == null)
                return;

            _bigIndicatorController.InstanceCreationFailed -= OnControllerInstanceCreationFailed;
            _bigIndicatorController.Dispose();
            _bigIndicatorController = null;
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            if (IsActivated)
                InternalDeactivate();
        }

        private void UpdateIndicatorDataSeries()
        {
            if (string.IsNullOrEmpty(UniqueName))
                return;

            var indicatorMetadata = (IndicatorMetadata) AlgoType.Metadata;

            // Works on a copy and assigns it to DataSeries only at the end, so a list handed to an
            // earlier controller is not changed in place.
            var indicatorDataSeries = DataSeries.ToList();

            // A series is kept only if some metadata line has the same line type and the same
            // expected name; for example, a series whose line type no longer appears in the
            // metadata is removed.
            foreach (IndicatorDataSeries series in indicatorDataSeries
                .Where(series => indicatorMetadata.Lines.All(metadata => series.LineType != metadata.Type ||
                                                                         series.Name !=
                                                                         GetDataSeriesName(metadata.Type,
                                                                             indicatorMetadata))).ToArray())
            {
                indicatorDataSeries.Remove(series);
                _logger.Info($"DataSeries {series.Name} removed from {indicatorMetadata.Name}");
            }

            // Each line with no matching series gets a new one. With lines A and B, and only a
            // matching series for A kept, exactly one series is added, for B.
            foreach (IndicatorDataSeries series in indicatorMetadata.Lines
                .Where(metadata => indicatorDataSeries.All(series => series.LineType != metadata.Type ||
                                                                     series.Name !=
                                                                     GetDataSeriesName(metadata.Type,
                                                                         indicatorMetadata)))
                .Select(lineMetadata => CreateIndicatorDataSeries(lineMetadata, indicatorMetadata)).ToArray())
            {
                indicatorDataSeries.Add(series);
                _logger.Info($"DataSeries {series.Name} added to {indicatorMetadata.Name}");
            }

            DataSeries = indicatorDataSeries;
        }

        private IndicatorDataSeries CreateIndicatorDataSeries(LineMetadata lineMetadata,
            IndicatorMetadata indicatorMetadata)
        {
            return _indicatorDataSeriesFactory.Create(lineMetadata, indicatorMetadata, UniqueName, ThreadKind.Main);
        }

        private string GetDataSeriesName(string lineType, IndicatorMetadata indicatorMetadata)
        {
            // A name depends on the line type, the unique name and the total line count, so the
            // removal and addition steps above compare against the same expected names.
            var lineCount = indicatorMetadata.Lines.Count();
            return _dataSeriesNameProvider.GetDataSeriesName(lineType, UniqueName, lineCount);
        }
    }
}

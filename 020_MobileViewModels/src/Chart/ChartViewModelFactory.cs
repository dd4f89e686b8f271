/*
 * Builds chart view models on the UI thread for callers on any thread. CreateAsyncInUiThread
 * queues a delegate on the dispatcher at high priority and returns the task of a
 * TaskCompletionSource. When the delegate runs, it completes that task with the result of
 * CreateForUiThread. CreateForUiThread passes the per-chart values from
 * ChartViewModelFactoryParameters to the ChartViewModel constructor. It also passes the factories
 * and services this class received at construction. All fields are readonly, so one instance can
 * build several charts within its lifetime scope.
 */
using System;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Chart;
using Common.Domain.Time;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Common.ViewModels.Charts.LazyLoading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.Mapper.Interfaces.Outgoing;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.DataManager;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.DataSource;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.LazyLoading;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Registered once per container lifetime scope under the "Chart" key, as
    /// IChartViewModelFactory.
    /// </summary>
    [Export(InstanceKind.PerLifetimeScope, "Chart", typeof(Mobile.ViewModels.Chart.IChartViewModelFactory))]
    public class ChartViewModelFactory : IChartViewModelFactory
    {
        /// <summary>
        /// The dispatcher is the only dependency this class calls directly. The settings service is
        /// resolved here, and every other field is handed to ChartViewModel without being called.
        /// </summary>
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Builds an auto-scroll controller from a chart context and a panel view model.
        /// ChartViewModel receives the factory itself, not a controller.
        /// </summary>
        private readonly IFactory<IChartContext,
            IPanelViewModel,
            IAutoScrollController> _autoScrollControllerFactory;
        private readonly IChartContextFactory _chartContextFactory;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IChartModeVariableValueSourceFactory _chartModeVariableValueSourceFactory;
        /// <summary>
        /// Produces a symbol provider from a symbol name string.
        /// </summary>
        private readonly IFactory<string, IChartSymbolProvider> _chartSymbolProviderFactory;
        private readonly ICurrentBarUIThreadServiceFactory _currentBarUIThreadServiceFactory;
        /// <summary>
        /// Builds an extra-data downloader for a viewport and a UI-thread chart data source.
        /// </summary>
        private readonly IFactory<IViewPort, IUIThreadChartDataSource, IMobileExtraDataDownloader> _extraDataDownloaderFactory;
        /// <summary>
        /// Lazy, so the settings service is created by the first read of Value. That read happens
        /// in CreateForUiThread, which runs on the UI thread. Reading Value earlier from another
        /// thread would create the service on that thread.
        /// </summary>
        private readonly Lazy<IUIThreadChartSettingsService> _lazyChartSettingsServiceToResolveFromUiThread;
        private readonly IPanelsCollectionViewModelFactory _panelsCollectionViewModelFactory;
        private readonly IFactory<ISizeProvider> _sizeProviderFactory;
        /// <summary>
        /// Turns a UI-thread data manager into the mobile chart data source.
        /// </summary>
        private readonly IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource> _uiChartDataSourceFactory;
        private readonly IUIThreadDataManagerFactory _uiThreadDataManagerFactory;
        private readonly IViewPortControllerFactory _viewPortControllerFactory;

        /// <summary>
        /// Only stores references. No dependency is called while the factory is constructed.
        /// </summary>
        public ChartViewModelFactory(
            IUIThreadDispatcher uiThreadDispatcher,
            IFactory<IChartContext, IPanelViewModel, IAutoScrollController> autoScrollControllerFactory,
            IFactory<string, IChartSymbolProvider> chartSymbolProviderFactory,
            IFactory<ISizeProvider> sizeProviderFactory,
            IChartContextFactory chartContextFactory,
            IPanelsCollectionViewModelFactory panelsCollectionViewModelFactory,
            IObsoleteUserTimeService userTimeService,
            IViewPortControllerFactory viewPortControllerFactory,
            Lazy<IUIThreadChartSettingsService> lazyChartSettingsServiceToResolveFromUiThread,
            IFactory<IUIThreadDataManager, IMobileUIThreadChartDataSource> uiChartDataSourceFactory,
            IFactory<IViewPort, IUIThreadChartDataSource, IMobileExtraDataDownloader> extraDataDownloaderFactory,
            IUIThreadDataManagerFactory uiThreadDataManagerFactory,
            ICurrentBarUIThreadServiceFactory currentBarUIThreadServiceFactory,
            IChartModeVariableValueSourceFactory chartModeVariableValueSourceFactory,
            IChartFramePeriodContext chartFramePeriodContext,
            IHangingTrendbarRequestsInfoProvider hangingTrendbarRequestsInfoProvider)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _chartContextFactory = chartContextFactory;
            _panelsCollectionViewModelFactory = panelsCollectionViewModelFactory;
            _autoScrollControllerFactory = autoScrollControllerFactory;
            _chartSymbolProviderFactory = chartSymbolProviderFactory;
            _sizeProviderFactory = sizeProviderFactory;
            _lazyChartSettingsServiceToResolveFromUiThread = lazyChartSettingsServiceToResolveFromUiThread;
            _uiChartDataSourceFactory = uiChartDataSourceFactory;
            _extraDataDownloaderFactory = extraDataDownloaderFactory;
            _uiThreadDataManagerFactory = uiThreadDataManagerFactory;
            _currentBarUIThreadServiceFactory = currentBarUIThreadServiceFactory;
            _chartModeVariableValueSourceFactory = chartModeVariableValueSourceFactory;
            _chartFramePeriodContext = chartFramePeriodContext;
            _viewPortControllerFactory = viewPortControllerFactory;
        }

        /// <summary>
        /// May be called from any thread. The returned task completes only after the dispatcher
        /// runs the queued delegate. Blocking the UI thread on this task therefore prevents it from
        /// ever completing.
        /// </summary>
        public Task<IChartViewModel> CreateAsyncInUiThread(
            ChartViewModelFactoryParameters chartViewModelFactoryParameters)
        {
            // Bridges the dispatcher callback to a Task, because the result of ExecuteAsync is not
            // what callers get back.
            var taskCompletionSource = new TaskCompletionSource<IChartViewModel>();

            // High priority lets the chart be built ahead of normally queued UI work.
            // PublicCancellationToken.None means a queued request cannot be withdrawn.
            _uiThreadDispatcher.ExecuteAsync(
                () =>
                {
                    // The whole construction, including a failed one, is timed under this trace
                    // label.
                    using (SystemTrace.Measure("Resolve ChartViewModel"))
                    {
                        // If construction throws, the exception is set on the returned task instead.
                        try
                        {
                            var chartViewModel = CreateForUiThread(chartViewModelFactoryParameters); 
                            taskCompletionSource.SetResult(chartViewModel);
                        }
                        catch (Exception exception)
                        {
                            taskCompletionSource.SetException(exception);
                        }
                    }
                }, DispatcherPriority.High, PublicCancellationToken.None);

            return taskCompletionSource.Task;
        }

        private IChartViewModel CreateForUiThread(ChartViewModelFactoryParameters chartViewModelFactoryParameters)
        {
            // Reached from the dispatcher callback in CreateAsyncInUiThread. Any other caller must
            // already be on the UI thread.
            ThreadAssert.IsUI();

            // Reading Value here resolves the lazy settings service on the UI thread. The other
            // factories are passed uncalled, so ChartViewModel builds its own context, panels,
            // data sources and controllers from them.
            var chartViewModel = new ChartViewModel(
                chartViewModelFactoryParameters.SymbolName,
                chartViewModelFactoryParameters.PositionId,
                chartViewModelFactoryParameters.ScaleToFitMode,
                chartViewModelFactoryParameters.PendingOrdersVisibilityMode,
                chartViewModelFactoryParameters.ChartSize,
                chartViewModelFactoryParameters.ThreadSafeChartContext,
                _chartContextFactory,
                _panelsCollectionViewModelFactory,
                _viewPortControllerFactory,
                _lazyChartSettingsServiceToResolveFromUiThread.Value,
                _sizeProviderFactory,
                _extraDataDownloaderFactory,
                _uiChartDataSourceFactory,
                _chartSymbolProviderFactory,
                _autoScrollControllerFactory,
                _uiThreadDataManagerFactory,
                _currentBarUIThreadServiceFactory,
                _chartModeVariableValueSourceFactory,
                _chartFramePeriodContext);

            return chartViewModel;
        }
    }

    /// <summary>
    /// Immutable bundle of the per-chart inputs. Everything else ChartViewModel needs comes from
    /// the factory's injected dependencies. PositionId is nullable and is passed on as is,
    /// including null.
    /// </summary>
    public struct ChartViewModelFactoryParameters
    {
        /// <summary>
        /// This argument order differs from the order in which CreateForUiThread passes the same
        /// values to ChartViewModel. When editing either call, match values by name rather than by
        /// position.
        /// </summary>
        public ChartViewModelFactoryParameters(IThreadSafeChartContext threadSafeChartContext, string symbolName, long? positionId,  PendingOrdersVisibilityMode pendingOrdersVisibilityMode, ChartSize chartSize, ScaleToFitMode scaleToFitMode)
        {
            ThreadSafeChartContext = threadSafeChartContext;
            SymbolName = symbolName;
            PositionId = positionId;
            PendingOrdersVisibilityMode = pendingOrdersVisibilityMode;
            ChartSize = chartSize;
            ScaleToFitMode = scaleToFitMode;
        }

        public IThreadSafeChartContext ThreadSafeChartContext { get; }

        public string SymbolName { get; }

        public long? PositionId { get; }

        public PendingOrdersVisibilityMode PendingOrdersVisibilityMode { get; }

        public ChartSize ChartSize { get; }

        public ScaleToFitMode ScaleToFitMode { get; }
    }
}

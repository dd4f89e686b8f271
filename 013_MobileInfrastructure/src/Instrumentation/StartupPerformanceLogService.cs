/*
 * Once the system reports ready, gathers the startup performance measures, builds a text report
 * and several sorted lists of notable measures, publishes them as properties and marks itself
 * ready. Initialize acts only on its first call and only when test tools are shown; it either
 * reports at once or subscribes to the monitor's Ready event. CreateReport does the measuring and
 * tree walks in a background task and assigns the results in a continuation, so the properties
 * change together and IsReady follows them. Until then the properties hold an empty string and
 * empty arrays. Dispose detaches the handler if the monitor was ever created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Mobile.Domain.Instrumentation;
using Common.Domain.Application.Ready;
using Common.Domain.Application.Ready.Parts;
using Common.Domain.Application.Startup;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(InstanceKind.Single, typeof(IStartupPerformanceLogService))]
    public class StartupPerformanceLogService : ReadyStatusProviderBase, IStartupPerformanceLogService, IDisposable
    {
        /// <summary>
        /// Threshold for heavy events is 0.02 s: a measure of the searched kind taking 0.02 s or
        /// more is listed, while one taking 0.019 s is not.
        /// </summary>
        private const double HeavyEventTimeInSeconds = 0.02;

        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger(nameof(StartupPerformanceLogService));

        /// <summary>
        /// Lazy, so the executor and monitor are resolved only when Initialize needs them; Dispose
        /// relies on IsValueCreated to avoid creating the monitor just to unsubscribe.
        /// </summary>
        private readonly Lazy<IBackgroundTaskExecutor> _backgroundTaskExecutor;
        private readonly IDevFailService _devFailService;
        private readonly IPerformanceMeasuresFormattingService _performanceMeasuresFormattingService;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IStartupMeasuresPostProcessingService _startupMeasuresPostProcessingService;
        private readonly Lazy<ISystemReadyMonitor> _systemReadyMonitor;
        private bool _isInitialized;

        public StartupPerformanceLogService(
            Lazy<ISystemReadyMonitor> systemReadyMonitor,
            Lazy<IBackgroundTaskExecutor> backgroundTaskExecutor,
            IDevFailService devFailService,
            IShowDevelopmentFeatures showDevelopmentFeatures,
            IPerformanceMeasuresFormattingService performanceMeasuresFormattingService,
            IStartupMeasuresPostProcessingService startupMeasuresPostProcessingService)
            // Main: the report's continuation sets IsReady on the app's main thread.
            : base(ThreadKind.Main)
        {
            _systemReadyMonitor = systemReadyMonitor;
            _backgroundTaskExecutor = backgroundTaskExecutor;
            _devFailService = devFailService;
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _performanceMeasuresFormattingService = performanceMeasuresFormattingService;
            _startupMeasuresPostProcessingService = startupMeasuresPostProcessingService;

            // Defaults keep every property non-null for readers that query before the report
            // exists; when test tools are off they stay at these values for good.
            FullReport = string.Empty;
            CriticalEvents = Array.Empty<IPerformanceMeasure>();
            ContainerEvents = Array.Empty<IPerformanceMeasure>();
            UnfinishedMeasures = Array.Empty<IPerformanceMeasure>();
            BootstrapperEvents = Array.Empty<IPerformanceMeasure>();
            UIEvents = Array.Empty<IPerformanceMeasure>();
            Hotspots = Array.Empty<IPerformanceMeasure>();
        }

        public IReadOnlyList<IPerformanceMeasure> Hotspots { get; private set; }

        public IReadOnlyList<IPerformanceMeasure> UnfinishedMeasures { get; private set; }

        public TimeSpan TotalMeasuredTime { get; private set; }

        public void Initialize()
        {
            // Guards against a second call subscribing twice or building the report twice.
            if (_isInitialized)
            {
                return;
            }

            _isInitialized = true;

            // Without test tools no report is built, and this class never sets IsReady.
            if (!_showDevelopmentFeatures.ShowTestTools)
            {
                return;
            }

            if (_systemReadyMonitor.Value.IsReady)
            {
                CreateReport();
            }
            else
            {
                _systemReadyMonitor.Value.Ready += OnSystemReady;
            }
        }

        public string FullReport { get; private set; }

        public IReadOnlyList<IPerformanceMeasure> CriticalEvents { get; private set; }

        public IReadOnlyList<IPerformanceMeasure> ContainerEvents { get; private set; }

        public IReadOnlyList<IPerformanceMeasure> BootstrapperEvents { get; private set; }

        public IReadOnlyList<IPerformanceMeasure> UIEvents { get; private set; }

        private void OnSystemReady()
        {
            // Unsubscribes before reporting, so this subscription produces at most one report even
            // if Ready fires again.
            _systemReadyMonitor.Value.Ready -= OnSystemReady;
            CreateReport();
        }

        private void CreateReport()
        {
            // The first delegate computes on a background task, the second publishes its tuple,
            // and the third reports a failure to the dev fail service; after a failure the
            // properties keep their defaults and IsReady stays false.
            _backgroundTaskExecutor.Value.ScheduleTaskWithContinuation(
                () =>
                {
                    var performanceMeasurer = StartupPerformanceService.Instance;
                    var rootMeasures = performanceMeasurer.GetRootMeasures();
                    var totalElapsedSeconds = performanceMeasurer.TotalMeasuredTimeInSeconds;

                    // Unlike the other properties, this one is assigned on the background task and
                    // not in the continuation.
                    TotalMeasuredTime = totalElapsedSeconds.Seconds();

                    // Runs before report formatting and the searches, so any change it makes to
                    // the measures shows up in all of them.
                    _startupMeasuresPostProcessingService.Process(rootMeasures, totalElapsedSeconds);

                    var fullReport = _performanceMeasuresFormattingService.BuildFullReportThreadSafe(
                        PerformanceReportConfiguration.Default,
                        totalElapsedSeconds, rootMeasures);

                    // Each list is ordered longest first by TotalElapsedSeconds.
                    var criticalEvents = FindCriticalEvents(rootMeasures)
                        .OrderByDescending(measure => measure.TotalElapsedSeconds)
                        .ToArray();

                    var containerEvents = FindHeavyEvents(
                            rootMeasures, HeavyEventTimeInSeconds, PerformanceEventKind.DIContainer)
                        .OrderByDescending(measure => measure.TotalElapsedSeconds)
                        .ToArray();

                    var bootstrapperEvents = FindHeavyEvents(
                            rootMeasures, HeavyEventTimeInSeconds, PerformanceEventKind.Bootstrap)
                        .OrderByDescending(measure => measure.TotalElapsedSeconds)
                        .ToArray();

                    var uiEvents = FindHeavyEvents(
                            rootMeasures, HeavyEventTimeInSeconds, PerformanceEventKind.UI)
                        .OrderByDescending(measure => measure.TotalElapsedSeconds)
                        .ToArray();

                    var hotspots = FindHeavyEvents(
                            rootMeasures, HeavyEventTimeInSeconds, PerformanceEventKind.Root)
                        .OrderByDescending(measure => measure.TotalElapsedSeconds)
                        .ToArray();

                    var unfinishedMeasures = FindUnfinishedMeasures(rootMeasures);

                    // The tuple carries every result to the continuation, which unpacks it in the
                    // same order.
                    return (fullReport, criticalEvents, containerEvents, unfinishedMeasures, bootstrapperEvents,
                        uiEvents, hotspots);
                },
                state =>
                {
                    var (fullReport, criticalEvents, containerEvents, unfinishedMeasures, bootstrapperEvents,
                        uiEvents, hotspots) = state;

                    _logger.Info("Startup performance:");
                    _logger.Info(fullReport);

                    FullReport = fullReport;
                    CriticalEvents = criticalEvents;
                    ContainerEvents = containerEvents;
                    UnfinishedMeasures = unfinishedMeasures;
                    BootstrapperEvents = bootstrapperEvents;
                    UIEvents = uiEvents;
                    Hotspots = hotspots;

                    // Set after all properties are assigned, so anyone awaiting readiness reads a
                    // complete report.
                    IsReady = true;
                },
                exception =>
                {
                    _devFailService.FailIfNeeded("Exception while building performance report", exception);
                });
        }

        /// <summary>
        /// Depth-first walk: a measure of the requested kind is collected if it is long enough and
        /// its children are not searched, while a measure of any other kind is descended into. So a
        /// 0.05 s UI measure nested in a 0.1 s UI measure yields only the outer one, and if the
        /// outer took 0.01 s neither is listed.
        /// </summary>
        private IReadOnlyList<IPerformanceMeasure> FindHeavyEvents(
            IEnumerable<IPerformanceMeasure> rootMeasures,
            double heavyEventTimeInSeconds,
            PerformanceEventKind eventKind)
        {
            var criticalMeasures = new List<IPerformanceMeasure>();

            void AddHeavyContainerMeasures(IEnumerable<IPerformanceMeasure> measures)
            {
                foreach (var measure in measures)
                {
                    if (measure.Kind == eventKind)
                    {
                        if (measure.TotalElapsedSeconds >= heavyEventTimeInSeconds)
                        {
                            criticalMeasures.Add(measure);
                        }
                    }
                    else if (measure.InnerMeasures.Count > 0)
                    {
                        AddHeavyContainerMeasures(measure.InnerMeasures);
                    }
                }
            }

            AddHeavyContainerMeasures(rootMeasures);

            return criticalMeasures;
        }

        /// <summary>
        /// An active measure is collected and its children are not examined, so only the outermost
        /// active measure on each branch is listed. The result keeps walk order and is not sorted.
        /// </summary>
        private IReadOnlyList<IPerformanceMeasure> FindUnfinishedMeasures(IEnumerable<IPerformanceMeasure> rootMeasures)
        {
            var unfinished = new List<IPerformanceMeasure>();

            void AddUnfinishedMeasures(IEnumerable<IPerformanceMeasure> measures)
            {
                foreach (var measure in measures)
                {
                    if (measure.IsActive)
                    {
                        unfinished.Add(measure);
                    }
                    else if (measure.InnerMeasures.Count > 0)
                    {
                        AddUnfinishedMeasures(measure.InnerMeasures);
                    }
                }
            }

            AddUnfinishedMeasures(rootMeasures);

            return unfinished;
        }

        /// <summary>
        /// Unlike the other walks, a measure whose own level is critical is added and its children
        /// are still searched, but only when LevelWithChildren is critical. Nested critical
        /// measures can therefore both appear, and a subtree whose combined level is not critical
        /// is skipped whole.
        /// </summary>
        private IReadOnlyList<IPerformanceMeasure> FindCriticalEvents(IEnumerable<IPerformanceMeasure> rootMeasures)
        {
            var criticalMeasures = new List<IPerformanceMeasure>();

            void AddCriticalMeasures(IEnumerable<IPerformanceMeasure> measures)
            {
                foreach (var measure in measures)
                {
                    if (measure.OwnLevel == PerformanceEventLevel.Critical)
                    {
                        criticalMeasures.Add(measure);
                    }

                    if (measure.LevelWithChildren == PerformanceEventLevel.Critical
                        && measure.InnerMeasures.Count > 0)
                    {
                        AddCriticalMeasures(measure.InnerMeasures);
                    }
                }
            }

            AddCriticalMeasures(rootMeasures);

            return criticalMeasures;
        }

        public void Dispose()
        {
            // If the monitor was never created, no handler can have been attached to it.
            if (_systemReadyMonitor.IsValueCreated)
            {
                _systemReadyMonitor.Value.Ready -= OnSystemReady;
            }
        }
    }
}

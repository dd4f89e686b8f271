/*
 * Profiles how long the container takes to build a TradeAppViewModel and every instance created
 * while it is being built, on the main thread only. Creating the root type starts a fresh measurer
 * and turns observation on. While observing, each creation opens a nested measure and each
 * completion closes the current one. When the root finishes, the remaining measures are closed and
 * a formatted report is stored in TradeAppViewModelResolveReport.LastReport. All state is static,
 * so it is shared by every attached container.
 */
using System;
using Core.Container;
using Core.Container.EventArgs;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;

namespace Mobile.Infrastructure.Container.Troubleshooting {

	public static class TradeAppViewModelTroubleshootingService {
		private static readonly Type _profilingType = typeof(TradeAppViewModel);
        private static bool _isObserving;
        private static PerformanceMeasurer _performanceMeasurer;
        private static IPerformanceMeasure _rootMeasure;

        private static void OnWillCreateInstance(WillCreateInstanceEventArgs args) {
            if (!MainThreadAssert.IsMainThread()) {
                return;
            }

            // The root type's own creation is measured as well, and that measure's elapsed time
            // becomes the total used by the report.
            var isRootInstanceCreating = args.Type == _profilingType;

			if (isRootInstanceCreating) {
                _isObserving = true;

                _performanceMeasurer = new PerformanceMeasurer();
                _performanceMeasurer.Start();
            }

            if (!_isObserving) {
                return;
            }
            
            if (_performanceMeasurer == null) {
                return;
            }

            var measure = _performanceMeasurer.MeasureInternal(args.Type.Name, PerformanceEventLevel.Trace, PerformanceEventKind.DIContainer);

            if (isRootInstanceCreating) {
                _rootMeasure = measure;
            }
        }

		private static void OnDidCreateInstance(Type type) {
			if (!MainThreadAssert.IsMainThread()) {
                return;
            }
			
            // Nothing is closed or reported until a root TradeAppViewModel creation has been seen.
            if (_performanceMeasurer == null || _rootMeasure == null) {
                return;
            }

            if (_isObserving) {
                _performanceMeasurer.StopCurrent();
            }

            if (type != _profilingType) {
                return;
            }

            _isObserving = false;
            
            while (_performanceMeasurer.StopCurrent()) ;

            var reportConfiguration = new PerformanceReportConfiguration(0.05, 0.02, 0.01, 0.05);
            var totalElapsedSeconds = _rootMeasure.TotalElapsedSeconds;

            var report = new PerformanceMeasuresFormattingService().BuildFullReportThreadSafe(reportConfiguration, totalElapsedSeconds, _performanceMeasurer.GetRootMeasures());
            TradeAppViewModelResolveReport.LastReport = report;
		}

		public static void Attach(IContainer container) {
			container.WillCreateInstance += OnWillCreateInstance;
			container.DidCreateInstance += OnDidCreateInstance;
		}

	}

}

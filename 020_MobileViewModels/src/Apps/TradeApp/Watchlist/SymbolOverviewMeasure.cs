/*
 * Times how long a symbol overview takes to appear, using the shared measure service as its
 * stopwatch. StartInMainThread records the symbol name and starts the service. StopInUiThread
 * stops it. Only when the build configuration enables test tools does it then log the elapsed
 * milliseconds, write a system trace entry and queue a low-priority toast on the main thread.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.Performance;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
	[Export(InstanceKind.Single, typeof(ISymbolOverviewMeasure))]
	public class SymbolOverviewMeasure : ISymbolOverviewMeasure
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly bool _showTestTools;
		private readonly ISymbolOverviewMeasureService _symbolOverViewMeasureService;
		private readonly ILogger _logger = LoggerFactory.GetClassLogger("SymbolOverviewMeasure");
		private string _symbolName;

		public SymbolOverviewMeasure(IBuildConfiguration buildConfiguration,
		                             ISymbolOverviewMeasureService symbolOverviewMeasureService,
		                             IMainThreadDispatcher mainThreadDispatcher)
		{
			_showTestTools = buildConfiguration.ShowTestTools;
			_symbolOverViewMeasureService = symbolOverviewMeasureService;
			_mainThreadDispatcher = mainThreadDispatcher;
		}

		public void StartInMainThread(string symbolName)
		{
			_symbolName = symbolName;

			_symbolOverViewMeasureService.Start(_symbolName);
		}

		public void StopInUiThread()
		{
			// A stop with no running measure returns here, so a second stop, or a stop without a
			// start, does nothing.
			if (_symbolOverViewMeasureService == null || !_symbolOverViewMeasureService.IsStarted)
			{
				return;
			}

			_symbolOverViewMeasureService.Stop();

			// In builds without test tools the measure is stopped but its result is not reported
			// here.
			if (!_showTestTools || _symbolOverViewMeasureService == null)
			{
				return;
			}

			long milliseconds = _symbolOverViewMeasureService.ElapsedMilliseconds;

			string message = $"SymbolOverview shown in {milliseconds} ms";

			_logger.Info(message);

			// The trace measure is disposed at once; it is used only to write the message with the
			// start and end logging flags.
			SystemTrace.Measure(message, loggingMode: SystemTraceLoggingMode.LogStart | SystemTraceLoggingMode.LogEnd).Dispose();

			// The toast is queued on the main thread at low priority with the captured value, for
			// example "250 ms" for 250 elapsed milliseconds.
			_mainThreadDispatcher.ExecuteAsync(() => ShowToast(milliseconds + " ms"), DispatcherPriority.Low, PublicCancellationToken.None);
		}

		private static void ShowToast(string message)
		{
			// The toast service is resolved from the global resolver each time a toast is shown,
			// not injected.
			Resolver.Instance.Resolve<IToastService>()
			        .ShowSingleToastIfTestToolsEnabled(message);
		}
	}
}

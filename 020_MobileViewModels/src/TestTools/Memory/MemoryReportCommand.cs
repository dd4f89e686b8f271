/*
 * Collects garbage, then fetches a memory report from MemoryMonitorManager, logs it between banner
 * lines and shows it in a message box with an OK button.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.ViewModels.TestTools.Memory
{
    /// <summary>
    /// PerDependency, so every consumer gets its own instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IMemoryReportCommand))]
    public class MemoryReportCommand : MobileCommandBase, IMemoryReportCommand
    {
        private readonly ICollectGarbageTestToolService _collectGarbageTestToolService;
        private readonly IDialogService _dialogService;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MemoryReportCommand));

        public MemoryReportCommand(
          ICollectGarbageTestToolService collectGarbageTestToolService,
          IDialogService dialogService)
            : base(true)
        {
            _collectGarbageTestToolService = collectGarbageTestToolService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// The collection is awaited before GetReport, so the report is taken after garbage
        /// collection rather than counting objects that were waiting to be collected. The method is
        /// async void, so callers cannot await it.
        /// </summary>
        protected override async void ExecuteForMainThread()
        {
            await _collectGarbageTestToolService.CollectGarbageAsync();
            var memoryReport = MemoryMonitorManager.GetReport();
            _logger.Info("===============MEMORY=REPORT====================");
            _logger.Info(memoryReport);
            _logger.Info("================================================");
            await _dialogService.ShowMessageBoxAsync("Memory report", memoryReport, "OK", PublicCancellationToken.None);
        }
    }
}

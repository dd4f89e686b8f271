/*
 * Shows one toast summarizing startup performance once the log service reports ready.
 * InitializeAsync does nothing unless test tools are shown; otherwise it creates a cancellation
 * token, waits for readiness, then builds a message with the measured time and, if there are any,
 * the number of critical events. Dispose cancels that token, and any OperationCanceledException
 * from the wait is caught and ignored, so a cancelled wait ends with no toast and no error.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Services;
using Common.Domain.Extensions;

namespace Mobile.Infrastructure.Instrumentation
{
    [Export(InstanceKind.Single, typeof(IStartupPerformanceNotificationService))]
    public class StartupPerformanceNotificationService : IStartupPerformanceNotificationService, IDisposable
    {
        private readonly IPrivateCancellationTokenFactory _cancellationTokenFactory;
        private readonly IStartupPerformanceLogService _performanceLogService;
        private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
        private readonly IToastService _toastService;
        private IPrivateCancellationToken _privateCancellationToken;

        public StartupPerformanceNotificationService(
            IPrivateCancellationTokenFactory cancellationTokenFactory,
            IStartupPerformanceLogService performanceLogService,
            IShowDevelopmentFeatures showDevelopmentFeatures,
            IToastService toastService)
        {
            _cancellationTokenFactory = cancellationTokenFactory;
            _performanceLogService = performanceLogService;
            _showDevelopmentFeatures = showDevelopmentFeatures;
            _toastService = toastService;
        }

        public async Task InitializeAsync()
        {
            if (!_showDevelopmentFeatures.ShowTestTools)
            {
                return;
            }

            _privateCancellationToken = _cancellationTokenFactory.Create();
            try
            {
                // The log service checks the same ShowTestTools flag before building its report,
                // so this wait is reached only in the case where that report is built.
                await _performanceLogService.ReadyAsync(_privateCancellationToken.PublicToken);

                var stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(
                    $"Measured startup time: {_performanceLogService.TotalMeasuredTime}.");

                if (_performanceLogService.CriticalEvents.Count > 0)
                {
                    // Appended after the time line's line break with none of its own, so with
                    // three critical events the message ends in "Critical events: 3".
                    _ = stringBuilder.Append("Critical events: " + _performanceLogService.CriticalEvents.Count);
                }

                _toastService.ShowSingleToastIfTestToolsEnabled(stringBuilder.ToString());
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void Dispose()
        {
            // The token exists only if InitializeAsync got past the test tools check, hence the
            // null-conditional call.
            _privateCancellationToken?.TryCancel();
        }
    }
}

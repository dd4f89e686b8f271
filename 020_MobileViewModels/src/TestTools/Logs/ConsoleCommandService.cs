/*
 * Single shared service that reacts to one console command. The exact text activatelogs adds a
 * console log target to the log service and confirms this with a message box.
 */
using Common.Infrastructure.Instrumentation.Log;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.TestTools.Logs
{
    [Export(InstanceKind.Single, typeof(IConsoleCommandService))]
    public class ConsoleCommandService : IConsoleCommandService
    {
        private readonly IDialogService _dialogService;
        private readonly ILogService _logService;
        private readonly IFactory<IConsoleLogEventsTarget> _consoleLogsEventsTargetFactory;

        public ConsoleCommandService(IDialogService dialogService, ILogServiceProvider logServiceProvider, IFactory<IConsoleLogEventsTarget> consoleLogsEventsTargetFactory)
        {
            _dialogService = dialogService;
            _logService = logServiceProvider.GetLogService();
            _consoleLogsEventsTargetFactory = consoleLogsEventsTargetFactory;
        }

        public void TryToExecute(string text)
        {
            // The comparison is exact and case-sensitive; any other text, including null, is
            // ignored.
            if (text != "activatelogs")
                return;

            // If a console target is already attached, nothing is added and no dialog is shown, so
            // repeating the command adds no duplicate target.
            if (_logService.FindTarget<IConsoleLogEventsTarget>() != null)
                return;

            _logService.AddTarget(_consoleLogsEventsTargetFactory.Create());
            // The dialog task is not awaited, so the method returns while the message box is still
            // open.
            _dialogService.ShowMessageBoxAsync("Test Tools", "Logs are activated", MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}

/*
 * Asks the user to confirm leaving the app. On Yes, it saves persisted state and then kills the
 * process. Start runs ShowConfirmation through a singular async operation built in the
 * constructor, and Dispose disposes that operation. The dialog is shown without cancellation. Any
 * result other than a successful true, such as No or a failed or dismissed dialog, ends the flow
 * without saving or exiting. Saving is awaited before the kill is dispatched.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Application;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IConfirmApplicationExitService))]
    public sealed class ConfirmApplicationExitService : IConfirmApplicationExitService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConfirmApplicationExitService));
        private readonly IDialogService _dialogService;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IPersistenceService _persistenceService;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public ConfirmApplicationExitService(
            IDialogService dialogService,
            IUIThreadDispatcher uiThreadDispatcher,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IKillApplicationService killApplicationService,
            IPersistenceService persistenceService)
        {
            // The constructor must run on the main thread; ThreadAssert checks this.
            ThreadAssert.IsMain();

            _dialogService = dialogService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _killApplicationService = killApplicationService;
            _persistenceService = persistenceService;
            // ShowConfirmation is the body of the operation; it runs only through Start.
            _singularAsyncOperation = singularAsyncOperationFactory.Create(ShowConfirmation);
        }

        public void Start()
        {
            _singularAsyncOperation.Start(null);
        }

        private async Task ShowConfirmation(IPublicCancellationToken arg)
        {
            var tsc = new TaskCompletionSource<DialogResult<bool>>();

            tsc.SetResult(await _dialogService
                .ShowConfirmationAsync(MobileStrings.ExitApplication, MobileStrings.AreYouSureYouWantToExitApplication, MobileStrings.Yes, MobileStrings.No, PublicCancellationToken.None));

            var confirmationResult = await tsc.Task;

            _logger.Info("Exit was " + (confirmationResult.SucceededWith(true) ? string.Empty : "not ") + "confirmed");

            // SucceededWith(true) is the single gate: every other outcome returns here.
            if (confirmationResult.SucceededWith(true) == false)
            {
                return;
            }

			_logger.Info("Saving mementoes before exit.");
			// Saving comes before the kill so mementoes are written while the process is still
			// alive.
			await _persistenceService.SaveAsync();

            // The kill is marshalled to the UI thread with high priority after saving finishes.
            await _uiThreadDispatcher.ExecuteAsync(() =>
            {
                _killApplicationService.KillApplication();
            }, DispatcherPriority.High, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            _singularAsyncOperation.Dispose();
        }
    }
}

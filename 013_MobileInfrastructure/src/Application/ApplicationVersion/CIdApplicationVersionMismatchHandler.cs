/*
 * Shows a modal update-required prompt and, depending on the answer, opens the platform store or
 * kills the app. Only when the build configuration enables the version consistency check does the
 * constructor create the singular async operation around ShowConfirmation and subscribe to
 * orientation changes and foreground activation. Otherwise neither exists. Every trigger goes
 * through StartSingularOperation, so all prompts run through that one operation object.
 * ShowConfirmation does nothing until InitializeAndStart has set the confirmation flag. Confirming
 * leads to the store; any other dialog result logs and exits through the UI dispatcher.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Async;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Application;
using Mobile.Infrastructure.Application.States;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.CId;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
    /// <summary>
    /// Single instance that asks the user to update or close the app. Once InitializeAndStart has run,
    /// the prompt is shown again on every orientation change and every return to the foreground.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdApplicationVersionMismatchHandler))]
    public class CIdApplicationVersionMismatchHandler : ICIdApplicationVersionMismatchHandler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CIdApplicationVersionMismatchHandler");

        private readonly IDeviceOrientationProvider _deviceOrientationProvider;

        private readonly IDialogService _dialogService;

        private readonly IForegroundApplicationState _foregroundApplicationState;

        private readonly IKillApplicationService _killApplicationService;

        private readonly IPlatformStoreService _platformStoreService;

        private readonly ISingularAsyncOperation _singularAsyncOperation;

        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        /// <summary>
        /// Set only by InitializeAndStart and never cleared, so orientation or foreground triggers
        /// before that call show nothing.
        /// </summary>
        private bool _needShowConfirmation;

        public CIdApplicationVersionMismatchHandler(IDialogService dialogService, IKillApplicationService killApplicationService,
            IPlatformStoreService platformStoreService, IUIThreadDispatcher uiThreadDispatcher,
            IDeviceOrientationProvider deviceOrientationProvider, IForegroundApplicationState foregroundApplicationState,
            ISingularAsyncOperationFactory singularAsyncOperationFactory, IBuildConfiguration buildConfiguration)
        {
            _dialogService = dialogService;
            _killApplicationService = killApplicationService;
            _platformStoreService = platformStoreService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _deviceOrientationProvider = deviceOrientationProvider;
            _foregroundApplicationState = foregroundApplicationState;

            // With the check disabled, the operation stays null and no events are subscribed.
            // Dispose accounts for this with a null-conditional call.
            if (!buildConfiguration.IsApplicationVersionConsistencyCheckEnabled)
            {
                return;
            }

            _singularAsyncOperation = singularAsyncOperationFactory.Create(ShowConfirmation);
            _deviceOrientationProvider.OrientationChanged += OnDeviceOrientationChanged;
            _foregroundApplicationState.Activated += OnForegroundStateActivated;
        }

        public void InitializeAndStart()
        {
            // The flag is set before starting, so this first run shows the dialog.
            _needShowConfirmation = true;
            StartSingularOperation();
        }

        private void OnForegroundStateActivated()
        {
            StartSingularOperation();
        }

        /// <summary>
        /// The new orientation value is ignored; any change retriggers the prompt.
        /// </summary>
        private void OnDeviceOrientationChanged(DeviceOrientation _)
        {
            StartSingularOperation();
        }

        private void StartSingularOperation()
        {
            _singularAsyncOperation.Start();
        }

        /// <summary>
        ///     Asynchronously show application update confirmation
        /// </summary>
        private async Task ShowConfirmation(IPublicCancellationToken cancellationToken)
        {
            if (!_needShowConfirmation)
            {
                return;
            }

            var dialogResult = await _dialogService.ShowModalConfirmationAsync(MobileStrings.UpdateRequired,
                MobileStrings.OldAppVersionIsNotSupportedAnymorePleaseUpdate,
                MobileStrings.Update,
                MobileStrings.CloseApp,
                cancellationToken);

            // Only a result that SucceededWith(true) accepts leads to the store. A decline,
            // cancellation or any other result ends in killing the app.
            if (dialogResult.SucceededWith(true))
            {
                // The app keeps running after the store is opened. Because the flag stays set, the
                // next foreground return prompts again.
                UpdateApplication();
            }
            else
            {
                _logger.Info("Kill Application. Application version mismatch: update rejected");
                ExitApplication();
            }
        }

        /// <summary>
        /// The kill is queued on the UI thread dispatcher rather than called directly from the
        /// dialog continuation.
        /// </summary>
        private void ExitApplication()
        {
            // wait UIControl dispose
            _uiThreadDispatcher.ExecuteAsync(() => _killApplicationService.KillApplication());
        }

        private void UpdateApplication()
        {
            _platformStoreService.TryGoToStore();
        }

        public void Dispose()
        {
            _deviceOrientationProvider.OrientationChanged -= OnDeviceOrientationChanged;
            _foregroundApplicationState.Activated -= OnForegroundStateActivated;
            // A null-conditional call is used because the operation is only created when the
            // consistency check is enabled.
            _singularAsyncOperation?.Dispose();
        }
    }
}

/*
 * Builds the view models for the account's alert settings from the email alert and margin call
 * repositories. It reports ready, on the main thread, only when a monitor over both repositories
 * does. CreateAlerts assembles a fixed, ordered list and collects the alert types the email alert
 * repository lacks; any missing type is logged, recorded as an error and shown to the user in a
 * message box, but the partial list is still returned. CreateMarginCallAlerts makes one view model
 * per allowed margin call level and drops, without reporting, levels that have no matching email
 * alert.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
    using Core.Framework.Extension.Cancellation;
    using System.Collections.Generic;
    using System.Linq;

    using Common.Domain.Application.Configuration.Elronex;
    using Common.Domain.Application.Ready;
    using Common.Domain.CId.Account;
    using Common.Domain.CId.EmailAlerts;

    using Core.Container;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Extensions;
    using Core.Framework.Extension.Threading;

    using global::Mobile.LocalizedStrings;
    using global::Mobile.ViewModels.Services.Dialogs;

    [Export(InstanceKind.PerDependency, typeof(IAlertViewModelsFactory))]
    public class AlertViewModelsFactory : ReadyStatusProviderBase, IAlertViewModelsFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AlertViewModelsFactory");
        private readonly ICIdEmailAlertRepository _cIdEmailAlertRepository;
        private readonly ICIdMarginCallRepository _cIdMarginCallRepository;
        private readonly IDialogService _dialogService;
        private readonly IFactory<IEmailStatementSettingViewModel> _emailStatementAlertViewModelFactory;
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        private readonly IMarginCallAlertLevelsProvider _marginCallAlertLevelsProvider;
        private readonly IMarginCallAlertViewModelFactory _marginCallAlertViewModelFactory;
        private readonly IFactory<ICIdEmailAlert, string, IAlertViewModel> _pushAndEmailAlertViewModelFactory;
        private readonly IReadyStatusMonitor _readyStatusMonitor;
        private readonly IFactory<ICIdEmailAlert, IStopOutAlertViewModel> _stopOutAlertViewModelFactory;

        public AlertViewModelsFactory(
            IElronexBuildConfiguration elronexBuildConfiguration,
            IFactory<ICIdEmailAlert, string, IAlertViewModel> pushAndEmailAlertViewModelFactory,
            IFactory<ICIdEmailAlert, IStopOutAlertViewModel> stopOutAlertViewModelFactory,
            IFactory<IEmailStatementSettingViewModel> emailStatementAlertViewModelFactory,
            ICIdEmailAlertRepository cIdEmailAlertRepository,
            IMarginCallAlertLevelsProvider marginCallAlertLevelsProvider,
            IMarginCallAlertViewModelFactory marginCallAlertViewModelFactory,
            ICIdMarginCallRepository cIdMarginCallRepository,
            IReadyStatusMonitorFactory readyStatusMonitorFactory,
            IDialogService dialogService)
            : base(ThreadKind.Main)
        {
            _elronexBuildConfiguration = elronexBuildConfiguration;
            _pushAndEmailAlertViewModelFactory = pushAndEmailAlertViewModelFactory;
            _stopOutAlertViewModelFactory = stopOutAlertViewModelFactory;
            _emailStatementAlertViewModelFactory = emailStatementAlertViewModelFactory;
            _cIdEmailAlertRepository = cIdEmailAlertRepository;
            _marginCallAlertLevelsProvider = marginCallAlertLevelsProvider;
            _marginCallAlertViewModelFactory = marginCallAlertViewModelFactory;
            _cIdMarginCallRepository = cIdMarginCallRepository;
            _dialogService = dialogService;

            // This factory creates the monitor itself and disposes it in Dispose. Reading
            // readiness once after subscribing picks up the current state without waiting for a
            // change event.
            _readyStatusMonitor = readyStatusMonitorFactory.Create(_cIdMarginCallRepository, cIdEmailAlertRepository);
            _readyStatusMonitor.IsReadyChanged += UpdateIsReady;
            UpdateIsReady();   
        }

        #region Public

        public IReadOnlyCollection<IAlertViewModel> CreateAlerts()
        {
            var (alertViewModels, missingAlertTypes) = TryCreateAlertsInternal();
            if (missingAlertTypes.Count > 0)
            {
                // The info entry lists the missing types, e.g. "Could not find following alerts:
                // StopLossHit, PriceAlert", while the error entry carries only a fixed message.
                _logger.Info($"Could not find following alerts: {string.Join(", ", missingAlertTypes)}");
                _logger.Error("CId error - missing alerts");
                // The message box task is not awaited, so the partial list is returned while the
                // dialog is still showing.
                _dialogService.ShowMessageBoxAsync(MobileStrings.Error_WithExclamationPoint, MobileStrings.ErrorReportHasBeenSent_PleaseRelaunchApplication, MobileStrings.OK, PublicCancellationToken.None);
            }
            return alertViewModels;
        }

        public IReadOnlyCollection<IMarginCallAlertViewModel> CreateMarginCallAlerts()
        {
            // For example, allowed indexes 1, 2 and 3 where level 2 has no email alert yield two
            // view models, for levels 1 and 3.
            return _marginCallAlertLevelsProvider.GetAllowedIndexes()
                .Select(TryToCreateMarginCallAlertViewModel)
                .ExceptNull()
                .ToArray();
        }

        #endregion

        #region Private

        private void UpdateIsReady()
        {
            IsReady = _readyStatusMonitor.IsReady;
        }

        private IMarginCallAlertViewModel TryToCreateMarginCallAlertViewModel(int index)
        {
            // The level index is passed as the single format argument of the localized title.
            var title = string.Format(MobileStrings.EmailAlertsSetings_MarginCall_0, index);

            var alertType = _marginCallAlertLevelsProvider.GetEmailAlertTypeByIndex(index);
            if (!TryFindEmailAlert(alertType, out var alert))
            {
                return null;
            }

            // Once the email alert is found, a margin call notification of the same type must
            // exist; First throws InvalidOperationException otherwise.
            var marginCall = _cIdMarginCallRepository.Notifications.First(n => n.NotificationType == alertType);
            return _marginCallAlertViewModelFactory.Create(marginCall, alert, title);
        }

        private (IReadOnlyCollection<IAlertViewModel> alertViewModels, IReadOnlyCollection<EmailAlertType> missingAlertTypes) TryCreateAlertsInternal()
        {
            // The order of additions is the display order: take profit, stop loss, pending order
            // filled, stop out, then deposits and withdrawals when included, the email statement
            // setting, and price alerts last.
            var alertViewModels = new List<IAlertViewModel>();
            var missingAlertTypes = new List<EmailAlertType>();

            CreatePushAndEmailAlertViewModel(alertViewModels, missingAlertTypes, MobileStrings.EmailAlerts_TakeProfit, EmailAlertType.TakeProfitHit);
            CreatePushAndEmailAlertViewModel(alertViewModels, missingAlertTypes, MobileStrings.EmailAlerts_StopLoss, EmailAlertType.StopLossHit);
            CreatePushAndEmailAlertViewModel(alertViewModels, missingAlertTypes, MobileStrings.PendingOrderFilled, EmailAlertType.PendingOrderFilled);
            // Stop out has its own view model factory, which takes no title.
            if (TryFindEmailAlert(EmailAlertType.StopOutLevel, out var stopOutAlert))
            {
                alertViewModels.Add(_stopOutAlertViewModelFactory.Create(stopOutAlert));
            }
            else
            {
                missingAlertTypes.Add(EmailAlertType.StopOutLevel);
            }

            // Deposits and withdrawals are left out for ELRONEX brokers and are not reported as
            // missing in that case.
            if (!_elronexBuildConfiguration.IsElronexBroker)
            {
                CreatePushAndEmailAlertViewModel(alertViewModels, missingAlertTypes, MobileStrings.EmailAlerts_DepositsWithdrawals, EmailAlertType.DepositWithdraw);
            }

            // The email statement setting does not come from the repository, so it is always added
            // and never counted as missing.
            alertViewModels.Add(_emailStatementAlertViewModelFactory.Create());

            CreatePushAndEmailAlertViewModel(alertViewModels, missingAlertTypes, MobileStrings.PriceAlerts, EmailAlertType.PriceAlert);

            return (alertViewModels, missingAlertTypes);
        }

        /// <summary>
        /// Appends either a view model or the missing type, never both, so each requested type
        /// lands in exactly one of the two lists.
        /// </summary>
        private void CreatePushAndEmailAlertViewModel(ICollection<IAlertViewModel> alertViewModels, List<EmailAlertType> missingAlertTypes, string title, EmailAlertType alertType)
        {
            if (TryFindEmailAlert(alertType, out var alert))
            {
                alertViewModels.Add(_pushAndEmailAlertViewModelFactory.Create(alert, title));
            }
            else
            {
                missingAlertTypes.Add(alertType);
            }
        }

        private bool TryFindEmailAlert(EmailAlertType alertType, out ICIdEmailAlert alert)
        {
            return _cIdEmailAlertRepository.TryGetEmailAlert(alertType, out alert);
        }

        #endregion

        public void Dispose()
        {
            _readyStatusMonitor.IsReadyChanged -= UpdateIsReady;
            // Unsubscribe before disposing so no readiness change can reach this instance during
            // teardown.
            _readyStatusMonitor.Dispose();
        }
    }
}

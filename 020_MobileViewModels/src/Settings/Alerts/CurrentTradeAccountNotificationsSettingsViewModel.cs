/*
 * Settings screen view model for the current trade account's notifications, pairing an
 * all-accounts selector with the alert lists from IAlertViewModelsFactory. Whenever the factory's
 * readiness changes, the existing alert view models are disposed and cleared, and new ones are
 * created only if the factory is ready; the constructor runs the same step once.
 * ShowMarginCallsTitle is a calculated field refreshed each time MarginCallAlerts is replaced, so
 * it is true only while at least one margin call alert exists. Dispose unhooks the factory,
 * disposes the alerts and disposes the account selector.
 */
namespace Mobile.ViewModels.Settings.Alerts
{
    using System.Collections.Generic;
    using System.Linq;

    using Common.Domain.Application.Ready;
    using Common.ViewModels.Threading;

    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    using global::Mobile.ViewModels.Accounts.Selector;
    using global::Mobile.ViewModels.Base;

    [Export(InstanceKind.PerDependency, typeof(ICurrentTradeAccountNotificationsSettingsViewModel))]
    public class CurrentTradeAccountNotificationsSettingsViewModel : ViewModel, ICurrentTradeAccountNotificationsSettingsViewModel
    {
        private readonly IAlertViewModelsFactory _alertViewModelsFactory;
        private readonly ICalculatedField<bool> _showMarginCallsTitle;
        private IEnumerable<IAlertViewModel> _alerts;
        private IEnumerable<IMarginCallAlertViewModel> _marginCallAlerts;

        public CurrentTradeAccountNotificationsSettingsViewModel(
            IAlertViewModelsFactory alertViewModelsFactory,
            ILinkedAccountsSelectorViewModelFactory linkedAccountsSelectorViewModelFactory)
        {
            _alertViewModelsFactory = alertViewModelsFactory;
            _alertViewModelsFactory.IsReadyChanged += TryToRecreateAlerts;
            _showMarginCallsTitle = CalculatedFields.CreateCalculatedField(this, nameof(ShowMarginCallsTitle), () => MarginCallAlerts != null && MarginCallAlerts.Any());

            TradeAccountsViewModel = linkedAccountsSelectorViewModelFactory.Create(AccountSelectorFilterType.AllAccounts);
            TryToRecreateAlerts();
        }

        public ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }

        public IEnumerable<IAlertViewModel> Alerts
        {
            get => _alerts;
            private set
            {
                // Equality on the collection objects: a newly created list always counts as a
                // change, while setting null over null is skipped.
                if (Equals(_alerts, value))
                {
                    return;
                }
                _alerts = value;
                RaisePropertyChanged(nameof(Alerts));
            }
        }

        public IEnumerable<IMarginCallAlertViewModel> MarginCallAlerts
        {
            get => _marginCallAlerts;
            private set
            {
                if (Equals(_marginCallAlerts, value))
                {
                    return;
                }
                _marginCallAlerts = value;
                RaisePropertyChanged(nameof(MarginCallAlerts));
                // The calculated field is refreshed here, which is what keeps ShowMarginCallsTitle
                // in step with each replacement, including the reset to null.
                _showMarginCallsTitle.Refresh();
            }
        }

        public bool ShowMarginCallsTitle => _showMarginCallsTitle.Value;

        private void TryToRecreateAlerts()
        {
            // Clearing first means a switch to not ready leaves both lists null, so the screen
            // shows no alerts until the factory is ready again.
            DisposeAlerts();

            if (!_alertViewModelsFactory.IsReady)
            {
                return;
            }

            Alerts = _alertViewModelsFactory.CreateAlerts();
            MarginCallAlerts = _alertViewModelsFactory.CreateMarginCallAlerts();
        }
        
        private void DisposeAlerts()
        {
            // Each recreation builds fresh view models, so the previous ones are disposed before
            // the references are dropped.
            Alerts?.DisposeAll();
            MarginCallAlerts?.DisposeAll();
            Alerts = null;
            MarginCallAlerts = null;
        }

        public void Dispose()
        {
            _alertViewModelsFactory.IsReadyChanged -= TryToRecreateAlerts;
            DisposeAlerts();
            TradeAccountsViewModel.Dispose();
        }
    }
}

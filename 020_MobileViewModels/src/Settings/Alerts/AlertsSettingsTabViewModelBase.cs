/*
 * Base view model for the alerts settings tab: it builds the trade account notification settings
 * and e-mail confirmation child view models from factories, and exposes a calculated, localized
 * e-mail line for the logged-in user. The connection status provider is shared state: the
 * constructor subscribes to its LoggedIn event, each login refreshes the calculated field, and
 * Dispose unsubscribes and disposes the children. Subclasses that override Dispose need to call
 * this one so the handler is removed.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.ViewModels.Threading;
using Core.Container;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Settings.Alerts
{
    public abstract class AlertsSettingsTabViewModelBase : TabOrScreenViewModel, IAlertsSettingsTabViewModel
    {
        private readonly IBuildConfiguration _buildConfiguration;

        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly ICalculatedField<string> _mirinexIdEmail;
        /// <summary>
        /// Created empty and not filled in this class; it is exposed as the tab's toolbar item
        /// list.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        protected AlertsSettingsTabViewModelBase(
            IFactory<ICurrentTradeAccountNotificationsSettingsViewModel>
                currentTradeAccountNotificationsSettingsViewModelFactory,
            IFactory<IEmailConfirmationViewModel> emailConfirmationViewModelFactory,
            IBuildConfiguration buildConfiguration,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider)
        {
            _buildConfiguration = buildConfiguration;
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            // The subscription keeps a reference to this instance in the provider until Dispose
            // removes the handler.
            _cIdMainConnectionStatusProvider.LoggedIn += OnLoggedIn;

            CurrentTradeAccountNotificationsSettings = currentTradeAccountNotificationsSettingsViewModelFactory.Create();
            EmailConfirmationViewModel = emailConfirmationViewModelFactory.Create();
            // Created after the connection provider is stored, because GetMiriNexIdEmail reads it
            // during the first calculation.
            _mirinexIdEmail = CalculatedFields.CreateCalculatedField(this, nameof(MiriNexIdEmail), GetMiriNexIdEmail);
        }

        /// <summary>
        /// A fixed identifier for analytics, unaffected by the localized Title.
        /// </summary>
        public string AnalyticScreenId => "AlertsSettings";
        public string Title => LocalizedStrings.MobileStrings.Alerts;
        public ICurrentTradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }

        public IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        /// <summary>
        /// Returns the calculated field's value; OnLoggedIn is the only place in this class that
        /// calls Refresh, so a login is what triggers recalculation here.
        /// </summary>
        public string MiriNexIdEmail => _mirinexIdEmail.Value;
        /// <summary>
        /// Get-only and not assigned in this class, so it reads null here.
        /// </summary>
        public string TabInfoMessage { get; }

        /// <summary>
        /// The event arguments are not used; the handler only asks the field to recompute from the
        /// provider's LoggedInUser.
        /// </summary>
        private void OnLoggedIn(CIdLoggedInEventArgs cIdLoggedInEventArgs)
        {
            _mirinexIdEmail.Refresh();
        }

        /// <summary>
        /// Returns null while no user is logged in. Otherwise it fills the localized template with
        /// the build's MiriNexIdName as argument 0 and the user's e-mail as argument 1.
        /// </summary>
        private string GetMiriNexIdEmail()
        {
            var loggedInUserProfile = _cIdMainConnectionStatusProvider.LoggedInUser;
            if (loggedInUserProfile == null)
                return null;
            return string.Format(LocalizedStrings.MobileStrings.EmailAlertsView_miriNexIdEmail,
                _buildConfiguration.CTraderIdName,
                loggedInUserProfile.Email);
        }

        /// <summary>
        /// Disposes the child view models created in the constructor. The LoggedIn handler is
        /// detached from the provider.
        /// </summary>
        public virtual void Dispose()
        {
            _cIdMainConnectionStatusProvider.LoggedIn -= OnLoggedIn;
            EmailConfirmationViewModel.Dispose();
            CurrentTradeAccountNotificationsSettings.Dispose();
        }
    }
}

/*
 * Alerts settings tab that exposes the current account's notification settings, which may be null,
 * an email confirmation view model and an email string.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Settings.Alerts
{
    public interface IAlertsSettingsTabViewModel : ITabViewModel
    {
        [CanBeNull]
        ICurrentTradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }

        IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        string MiriNexIdEmail { get; }
    }
}

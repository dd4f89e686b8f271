/*
 * Shows notification settings for the account picked in a linked-accounts selector: regular
 * alerts, margin call alerts and a flag for showing the margin call title; disposable.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Accounts.Selector;
using JetBrains.Annotations;


namespace Mobile.ViewModels.Settings.Alerts
{
    public interface ICurrentTradeAccountNotificationsSettingsViewModel : IDisposable
    {
        ILinkedAccountsSelectorViewModel TradeAccountsViewModel { get; }

        IEnumerable<IAlertViewModel> Alerts { get; }

        IEnumerable<IMarginCallAlertViewModel> MarginCallAlerts { get; }

        bool ShowMarginCallsTitle { get; }
    }
}

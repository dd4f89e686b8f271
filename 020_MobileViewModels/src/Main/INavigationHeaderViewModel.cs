/*
 * Menu header state: the linked accounts selector, current account details, and commands to manage
 * accounts, troubleshoot and open an account. It notifies on change and is disposable.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Accounts.Current;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Login;

namespace Mobile.ViewModels.Main
{
    public interface INavigationHeaderViewModel : INotifyPropertyChanged, IDisposable
    {
        ILinkedAccountsSelectorViewModel LinkedAccountsSelectorViewModel { get; }
        ICurrentCIdDetailsViewModel CurrentCIdDetailsViewModel { get; }
        /// <summary>
        /// Typed as a plain INavigationCommand, unlike the two specialised command types below it.
        /// </summary>
        INavigationCommand ShowManageAccountsCommand { get; }
        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }
        IOpenAccountPageCommand OpenAccountCommand { get; }
    }
}

/*
 * Runs an account-management action in a fixed order. First the registered listeners fire, then
 * the supplied URL function is awaited with no cancellation. The result then decides between
 * opening the browser and showing a message box. Listeners are attached in a fluent chain through
 * AddOnExecuteListener, which returns the command itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.CId.Configurations;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Commands
{
    /// <summary>
    /// Asks for a one-time link to an account management page and opens it in the external browser;
    /// a failed request is shown to the user instead.
    /// </summary>
    public class ManageAccountCommand : AsyncMobileCommandBase, IManageAccountCommand
    {
        private readonly IBrowserService _browserService;
        private readonly IDialogService _dialogService;
        private readonly Func<IPublicCancellationToken, Task<GetUrlActionResult>> _getUrl;
        /// <summary>
        /// Kept in registration order and run on every execution; a listener added twice runs
        /// twice.
        /// </summary>
        private readonly List<Action> _onExecuteListeners = new List<Action>();

        public ManageAccountCommand(
            Func<IPublicCancellationToken, Task<GetUrlActionResult>> getUrl,
            IBrowserService browserService,
            IDialogService dialogService)
            : base(true)
        {
            _getUrl = getUrl;
            _browserService = browserService;
            _dialogService = dialogService;
        }

        public IManageAccountCommand AddOnExecuteListener(Action listener)
        {
            _onExecuteListeners.Add(listener);
            return this;
        }

        protected override async Task ExecuteForMainThread()
        {
            // Iterating a copy lets a listener register another listener without altering the list
            // during enumeration. A listener added this way runs from the next execution on.
            foreach (var listener in _onExecuteListeners.ToArray())
            {
                listener();
            }

            // With PublicCancellationToken.None the request cannot be cancelled from here; the
            // command waits until getUrl completes.
            var result = await _getUrl(PublicCancellationToken.None);
            if (result.Succeed)
            {
                _browserService.OpenExternalBrowser(result.UrlForDefaultBrowser);
                return;
            }

            // When Error is null, the message box is shown with a null description.
            await _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error?.Description, MobileStrings.OK, PublicCancellationToken.None);
        }
    }
}

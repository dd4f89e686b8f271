/*
 * Opens broker web pages in the external browser, first getting a one-time token from
 * IElronexOneTimeTokenService and then building the URL through IElronexUrlsProvider. The
 * create-account page still opens, with a null token, when the token service is not ready. The My
 * ELRONEX and quick-deposit pages need a token, so in that case they show a no-internet dialog
 * instead. A failed token request is shown in a message box, and an UnknownError gets the
 * technical-error text.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.CId.ELRONEX;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public class ElronexBrowserService : IElronexBrowserService
    {
        private readonly IBrowserService _browserService;
        private readonly IDialogService _dialogService;
        private readonly IElronexUrlsProvider _elronexUrlsProvider;
        private readonly IElronexOneTimeTokenService _oneTimeTokenService;

        public ElronexBrowserService(
            IBrowserService browserService,
            IElronexUrlsProvider elronexUrlsProvider,
            IElronexOneTimeTokenService oneTimeTokenService,
            IDialogService dialogService)
        {
            _browserService = browserService;
            _elronexUrlsProvider = elronexUrlsProvider;
            _oneTimeTokenService = oneTimeTokenService;
            _dialogService = dialogService;
        }

        public async Task ShowCreateAccountPage(EnvironmentType environmentType)
        {
            // When the service is not ready, the page opens with a null token and the URL provider
            // chooses the template from that token.
            if (_oneTimeTokenService.IsReady)
            {
                var result = await _oneTimeTokenService.RequestToken();
                if (result.Succeed)
                {
                    OpenCreateAccountPageInBrowser(environmentType, result.Token);
                }
                else
                {
                    ShowErrorFromResult(result);
                }
            }
            else
            {
                OpenCreateAccountPageInBrowser(environmentType, null);
            }
        }

        public Task ShowMyElronexPage()
        {
            return ShowPageWithToken(_elronexUrlsProvider.GetMyELRONEXUrl);
        }

        public Task ShowQuickDepositPage()
        {
            return ShowPageWithToken(_elronexUrlsProvider.GetQuickDepositUrl);
        }

        private void ShowErrorFromResult(GetTokenResult result)
        {
            // These dialogs are started without being awaited, so this method returns before the
            // message box is closed.
            if (result.Error is Common.Domain.Connection.UnknownError)
            {
                _dialogService.ShowMessageBoxAsync(MobileStrings.TechnicalError, MobileStrings.TechnicalErrorCode4Description,
                    MobileStrings.OK, PublicCancellationToken.None);
                return;
            }

            // A null Error gives the dialog a null description.
            _dialogService.ShowMessageBoxAsync(MobileStrings.Error, result.Error?.Description,
                MobileStrings.OK, PublicCancellationToken.None);
        }

        /// <summary>
        /// urlFactory takes the token and returns the final URL, for example GetMyELRONEXUrl; it is
        /// called only after a successful token request.
        /// </summary>
        private async Task ShowPageWithToken(System.Func<string, string> urlFactory)
        {
            if (_oneTimeTokenService.IsNotReady())
            {
                // This dialog is awaited, unlike the error dialogs started in ShowErrorFromResult.
                await ShowNoInternetError();
                return;
            }

            var result = await _oneTimeTokenService.RequestToken();

            if (result.Succeed)
            {
                var url = urlFactory(result.Token);
                _browserService.OpenExternalBrowser(url);
            }
            else
            {
                ShowErrorFromResult(result);
            }
        }

        private Task ShowNoInternetError()
        {
            return _dialogService.ShowMessageBoxAsync(MobileStrings.Error, MobileStrings.PleaseCheckYourInternetConnectionAndTryAgain,
                MobileStrings.OK, PublicCancellationToken.None);
        }

        private void OpenCreateAccountPageInBrowser(EnvironmentType environmentType, string oneTimeToken)
        {
            var url = _elronexUrlsProvider.GetCreateAccountUrl(environmentType, oneTimeToken);
            _browserService.OpenExternalBrowser(url);
        }
    }
}

/*
 * Backs a dialog that offers to open the live or demo account creation page in the external
 * browser, or to change the cTrader ID through a logout command. The constructor builds all three
 * commands. The two browser commands run private methods that read their URL from the URL provider
 * and pass it to the browser service. When that URL is null, they log a warning and open nothing.
 * The third command comes from the logout command factory, and Dispose releases all three.
 */
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Navigation.Items.Commands;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.Droid.ViewModels.CId
{
    public class CreateFirstAccountInExternalBrowserDialogFragmentViewModel : TabOrScreenViewModel, ICreateFirstAccountInExternalBrowserDialogFragmentViewModel
    {
        private readonly IBrowserService _browserService;
        private readonly IUrlForFirstAccountProvider _urlForFirstAccountProvider;
        /// <summary>
        /// One logger is shared by every instance, since the field is static.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CreateFirstAccountInExternalBrowserDialogFragmentViewModel));

        public CreateFirstAccountInExternalBrowserDialogFragmentViewModel(
            IBrowserService browserService,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IFactory<ILogoutCommand> logoutCommandFactory,
            IUrlForFirstAccountProvider urlForFirstAccountProvider)
        {
            _browserService = browserService;
            _urlForFirstAccountProvider = urlForFirstAccountProvider;
            OpenLiveAccountCommand = mobileRelayCommandFactory.Create(OpenOpenLiveAccountInExternalBrowser, null, true);
            OpenDemoAccountCommand = mobileRelayCommandFactory.Create(OpenOpenDemoAccountInExternalBrowser, null, true);
            ChangeCTraderIdCommand = logoutCommandFactory.Create();
        }

        public string AnalyticScreenId => "CreateFirstAccount";

        public IMobileCommand OpenLiveAccountCommand { get; }

        public IMobileCommand OpenDemoAccountCommand { get; }

        public IMobileCommand ChangeCTraderIdCommand { get; }

        private void OpenOpenLiveAccountInExternalBrowser()
        {
            // The URL is read from the provider each time the command runs rather than once in the
            // constructor, so the provider's value at click time is the one used.
            var url = _urlForFirstAccountProvider.CreateFirstLiveAccountUrl;

            // A null URL only produces a warning, so the command completes quietly and the dialog
            // stays open with no browser launched.
            if (url == null)
            {
                _logger.Warn("Url for first live account is null");
            }
            else
            {
                _browserService.OpenExternalBrowser(url);
            }
        }

        private void OpenOpenDemoAccountInExternalBrowser()
        {
            // The demo path reads a separate URL property but otherwise follows the live-account
            // method step for step, including the null handling.
            var url = _urlForFirstAccountProvider.CreateFirstDemoAccountUrl;

            if (url == null)
            {
                _logger.Warn("Url for first demo account is null");
            }
            else
            {
                _browserService.OpenExternalBrowser(url);
            }
        }

        /// <summary>
        /// The commands are created in the constructor and owned here, so this is the only place
        /// they are released.
        /// </summary>
        public void Dispose()
        {
            ChangeCTraderIdCommand.Dispose();
            OpenDemoAccountCommand.Dispose();
            OpenLiveAccountCommand.Dispose();
        }
    }
}

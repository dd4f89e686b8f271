/*
 * Decides whether a funds management request should open a web page instead of an in-app screen.
 * It asks IFundsManagementActionCalculator for the available action. For each of four
 * external-browser actions it opens the matching URL from the cached funds management settings and
 * returns true. Any other action, or another app kind, returns false so the caller navigates
 * inside the app.
 */
using System.Threading.Tasks;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.GuiSettings.Model.FundsManagement;
using Mobile.Domain.Services.App;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IOpenFundsManagementInExternalBrowserService))]
    public sealed class OpenFundsManagementInExternalBrowserService : IOpenFundsManagementInExternalBrowserService
    {
        private readonly IBrowserService _browserService;
        private readonly IFundsManagementActionCalculator _fundsManagementActionCalculator;
        private readonly ICachedGuiSettings<FundsManagementSettingsSection> _fundsManagementSettingsSection;

        public OpenFundsManagementInExternalBrowserService(
            IBrowserService browserService,
            ICachedGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection,
            IFundsManagementActionCalculator fundsManagementActionCalculator)
        {
            _browserService = browserService;
            _fundsManagementSettingsSection = fundsManagementSettingsSection;
            _fundsManagementActionCalculator = fundsManagementActionCalculator;
        }

        public async Task<bool> TryOpenFundsManagementInExternalBrowser(
            AppKind appKind,
            object parameters,
            IPublicCancellationToken publicCancellationToken)
        {
            // The action is computed before the app kind check, so the calculator is awaited even
            // when the method then returns false for another app kind.
            var fundsManagementAction = await _fundsManagementActionCalculator.GetAvailableFundsManagementAction(parameters, publicCancellationToken);
            
            if (appKind != AppKind.FundsManagement)
            {
                return false;
            }

            // A true result means the request counts as handled even when the settings entry is
            // null and nothing opens, so MultiAppNavigationService then sets no back stack.
            if (fundsManagementAction == FundsManagementAction.OpenLiveDepositInExternalBrowser)
            {
                if (_fundsManagementSettingsSection.Section.DepositWireTransfer != null)
                {
                    _browserService.OpenExternalBrowser(_fundsManagementSettingsSection.Section.DepositWireTransfer.OpenWebPageUrl);
                }

                return true;
            }

            if (fundsManagementAction == FundsManagementAction.OpenLiveWithdrawalInExternalBrowser)
            {
                if (_fundsManagementSettingsSection.Section.RequestWithdrawal != null)
                {
                    _browserService.OpenExternalBrowser(_fundsManagementSettingsSection.Section.RequestWithdrawal.Url);
                }

                return true;
            }

            // Demo deposit and demo withdrawal share the DemoDepositWithdrawal entry and differ
            // only in which URL property is opened.
            if (fundsManagementAction == FundsManagementAction.OpenDemoDepositInExternalBrowser)
            {
                if (_fundsManagementSettingsSection.Section.DemoDepositWithdrawal != null)
                {
                    _browserService.OpenExternalBrowser(_fundsManagementSettingsSection.Section.DemoDepositWithdrawal.DepositUrl);
                }

                return true;
            }

            if (fundsManagementAction == FundsManagementAction.OpenDemoWithdrawalInExternalBrowser)
            {
                if (_fundsManagementSettingsSection.Section.DemoDepositWithdrawal != null)
                {
                    _browserService.OpenExternalBrowser(_fundsManagementSettingsSection.Section.DemoDepositWithdrawal.WithdrawalUrl);
                }

                return true;
            }

            // Any other action value lets the caller build the in-app back stack.
            return false;
        }
    }
}

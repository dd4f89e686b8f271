/*
 * Chooses how a funds management request should be handled: an embedded screen, an external
 * browser page, account activation, a disabled notice or Fallback. The build switch is checked
 * first. Then the account type is checked, and only after the trading account repository is ready.
 * Demo accounts follow the demo settings section. Live accounts depend on the embedded
 * configuration, the fluid onboarding flag and the KYC profile status. Each source is awaited only
 * when its branch needs it, and all of them share the caller's cancellation token. The parameters
 * may be null or a FundsManagementViewModelParameters, whose tab kind chooses between deposit and
 * withdrawal.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Common.Domain.GuiSettings;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.GuiSettings.Model;
using Core.GuiSettings.Model.FundsManagement;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Common.Domain.ProfileManagement;
using Status = Common.Domain.ProfileManagement.Enums.Status;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IFundsManagementActionCalculator))]
    public sealed class FundsManagementActionCalculator : IFundsManagementActionCalculator
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IGuiSettings<FundsManagementSettingsSection> _fundsManagementSettingsSection;
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IGuiSettings<ProfileManagementSettingsSection> _profileManagementSettingsSection;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public FundsManagementActionCalculator(
            IKycProfileRepository kycProfileRepository,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IBuildConfiguration buildConfiguration,
            IGuiSettings<ProfileManagementSettingsSection> profileManagementSettingsSection,
            IGuiSettings<FundsManagementSettingsSection> fundsManagementSettingsSection,
            IKycSettingsProvider kycSettingsProvider)
        {
            _kycProfileRepository = kycProfileRepository;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _buildConfiguration = buildConfiguration;
            _profileManagementSettingsSection = profileManagementSettingsSection;
            _fundsManagementSettingsSection = fundsManagementSettingsSection;
            _kycSettingsProvider = kycSettingsProvider;
        }

        public async Task<FundsManagementAction> GetAvailableFundsManagementAction(object? parameters,
            IPublicCancellationToken publicCancellationToken)
        {
            // Assert only reports problems through the dev fail service and never stops the
            // calculation.
            Assert(parameters);
            return await GetAvailableAction(parameters, publicCancellationToken);
        }

        private async Task<FundsManagementAction> GetAvailableAction(object? parameters, IPublicCancellationToken publicCancellationToken)
        {
            // When funds management is disabled for the build, no repository or settings are
            // awaited at all.
            if (_buildConfiguration.IsFundsManagementEnabled == false)
            {
                return FundsManagementAction.Fallback;
            }

            await _tradingAccountInfoRepository.ReadyAsync(publicCancellationToken);

            // Only Demo takes the demo path; every other environment type is treated as live.
            if (_tradingAccountInfoRepository.TradingAccountInfo.Type == EnvironmentType.Demo)
            {
                return await GetAvailableActionForDemoAccount(parameters, publicCancellationToken);
            }

            return await GetAvailableActionForLiveAccount(parameters, publicCancellationToken);
        }

        private async Task<FundsManagementAction> GetAvailableActionForDemoAccount(object? parameters,
            IPublicCancellationToken publicCancellationToken)
        {
            // Defaults to Deposits when the parameters are null or of another type.
            var tabKind = (parameters as FundsManagementViewModelParameters)?.DesiredTabKind ??
                          FundsManagementTabKind.Deposits;

            await _fundsManagementSettingsSection.ReadyAsync(publicCancellationToken);

            // A missing demo section gives Fallback before any tab logic runs.
            if (_fundsManagementSettingsSection.Section.DemoDepositWithdrawal == null)
            {
                return FundsManagementAction.Fallback;
            }

            // Allowing embedded deposit and withdrawal takes precedence over OpenWebPage.
            if (_fundsManagementSettingsSection.Section.DemoDepositWithdrawal.AllowDemoDepositWithdrawalFromApplication)
            {
                return FundsManagementAction.OpenEmbeddedFundsManagement;
            }

            // With OpenWebPage set, the tab chooses the external page, so Withdrawal gives
            // OpenDemoWithdrawalInExternalBrowser. Any other tab kind, or OpenWebPage false, gives
            // Fallback.
            if (tabKind == FundsManagementTabKind.Withdrawal &&
                _fundsManagementSettingsSection.Section.DemoDepositWithdrawal.OpenWebPage)
            {
                return FundsManagementAction.OpenDemoWithdrawalInExternalBrowser;
            }
            if (tabKind == FundsManagementTabKind.Deposits &&
                _fundsManagementSettingsSection.Section.DemoDepositWithdrawal.OpenWebPage)
            {
                return FundsManagementAction.OpenDemoDepositInExternalBrowser;
            }

            return FundsManagementAction.Fallback;
        }

        private async Task<FundsManagementAction> GetAvailableActionForLiveAccount(object? parameters,
            IPublicCancellationToken publicCancellationToken)
        {
            // With embedded deposit and withdrawal off, Withdrawal is chosen only when the
            // parameters ask for it explicitly; null parameters give the deposit page.
            if (_buildConfiguration.EmbeddedDepositWithdrawalConfiguration.IsEnabled == false)
            {
                if (parameters is FundsManagementViewModelParameters parameter &&
                    parameter.DesiredTabKind == FundsManagementTabKind.Withdrawal)
                {
                    return FundsManagementAction.OpenLiveWithdrawalInExternalBrowser;
                }

                return FundsManagementAction.OpenLiveDepositInExternalBrowser;
            }

            await _profileManagementSettingsSection.ReadyAsync(publicCancellationToken);

            // With fluid onboarding off, the KYC status is never read and embedded funds
            // management opens directly.
            if (_profileManagementSettingsSection.Section.IsFluidOnboardingEnabled == false)
            {
                return FundsManagementAction.OpenEmbeddedFundsManagement;
            }

            await _kycProfileRepository.ReadyAsync(publicCancellationToken);

            // The three unfinished statuses lead to account activation, Submitted depends on the
            // per-country setting, Validated opens embedded funds management, and any other status
            // gives Fallback.
            return _kycProfileRepository.KycProfile.Status switch
            {
                Status.NotAccredited => FundsManagementAction.NavigateToActivateAccount,
                Status.Draft => FundsManagementAction.NavigateToActivateAccount,
                Status.RevisionRequired => FundsManagementAction.NavigateToActivateAccount,
                Status.Submitted => await GetAvailableActionForSubmittedProfile(publicCancellationToken),
                Status.Validated => FundsManagementAction.OpenEmbeddedFundsManagement,
                _ => FundsManagementAction.Fallback
            };
        }

        private async Task<FundsManagementAction> GetAvailableActionForSubmittedProfile(
            IPublicCancellationToken publicCancellationToken)
        {
            // A missing per-country section gives Fallback.
            if (_kycSettingsProvider.Settings.KycPerCountrySettingsSection == null)
            {
                return FundsManagementAction.Fallback;
            }

            await _kycSettingsProvider.ReadyAsync(publicCancellationToken);
            // If deposits are allowed for a submitted profile, embedded funds management opens;
            // otherwise access is reported as disabled.
            return _kycSettingsProvider.Settings.KycPerCountrySettingsSection.IsDepositWhenStatusSubmittedEnabled ? FundsManagementAction.OpenEmbeddedFundsManagement : FundsManagementAction.SubmittedProfileAccessDisabled;
        }

        private void Assert(object? parameters)
        {
            // Reports a dev failure when the build configuration's broker flag checked here is
            // set.
            if (_buildConfiguration.IsElronexBroker)
            {
                DevFailStaticService.FailIfNeeded("Elronex is not supported due to quick deposit");
            }

            // Null is accepted; a parameter of any other type is reported with its type name.
            if (parameters != null && parameters is not FundsManagementViewModelParameters)
            {
                DevFailStaticService.FailIfNeeded(parameters.GetType().ToString());
            }
        }
    }
}

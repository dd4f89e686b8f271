/*
 * Computes which onboarding ribbon state to show, as a value that is recalculated after
 * invalidation. Featured brokers, the current-screen flag, KYC and profile-management settings
 * readiness, profile status, trading account readiness and account updates all invalidate the
 * value when they change. CalculateValue then walks a fixed order of checks. A featured-broker
 * offer is checked first, readiness and feature gates return None, and the profile status then
 * selects between activation, KYC attention, deposit and switch-to-live prompts. Dispose detaches
 * every subscription and also disposes the injected profile status source.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
    using System;

    using Common.Domain.Account;
    using Common.Domain.Application.Ready;
    using Common.Domain.Extensions;
    using Common.Domain.GuiSettings;
    using Common.Domain.Listeners;
    using Common.Domain.ProfileManagement;
    using Common.Domain.ProfileManagement.Enums;
    using Common.Domain.ValueSources;
    using Common.ViewModels.FluidOnBoarding.Ribbon;

    using Core.Container.Attributes;

    using global::Mobile.ViewModels.Services;

    [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingRibbonStateValueSource))]
    public class FluidOnBoardingRibbonStateValueSource : ValueSourcePerDependency<FluidOnboardingRibbonState>,
                                                         IFluidOnBoardingRibbonStateValueSource,
                                                         IUpdatedEventListener
    {
        private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
        private readonly bool _checkCurrentScreen;
        private readonly IFeaturedBrokersRepository _featuredBrokersRepository;
        private readonly IFluidOnboardingShowOnCurrentScreenValueSource _fluidOnboardingShowOnCurrentScreenValueSource;
        private readonly IKycSettingsProvider _kycSettingsProvider;
        private readonly IGuiSettings<Core.GuiSettings.Model.ProfileManagementSettingsSection> _profileManagementSettings;
        private readonly IProfileStatusValueSource _profileStatusValueSource;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        /// <summary>
        /// checkCurrentScreen limits the ribbon to the screens listed by the current-screen source.
        /// </summary>
        public FluidOnBoardingRibbonStateValueSource(
            bool checkCurrentScreen,
            IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
            IFeaturedBrokersRepository featuredBrokersRepository,
            IFluidOnboardingShowOnCurrentScreenValueSource fluidOnboardingShowOnCurrentScreenValueSource,
            IKycSettingsProvider kycSettingsProvider,
            IGuiSettings<Core.GuiSettings.Model.ProfileManagementSettingsSection> profileManagementSettings,
            IProfileStatusValueSource profileStatusValueSource,
            ITradingAccountInfoRepository tradingAccountInfoRepository)
        {
            _checkCurrentScreen = checkCurrentScreen;
            _accountCalculatedInfoProvider = accountCalculatedInfoProvider;
            _featuredBrokersRepository = featuredBrokersRepository;
            _fluidOnboardingShowOnCurrentScreenValueSource = fluidOnboardingShowOnCurrentScreenValueSource;
            _kycSettingsProvider = kycSettingsProvider;
            _profileManagementSettings = profileManagementSettings;
            _profileStatusValueSource = profileStatusValueSource;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            // Read once here; this same instance is listened to, unsubscribed in Dispose and
            // queried for Type and Balance.
            _tradingAccountInfo = tradingAccountInfoRepository.TradingAccountInfo;

            // Registers this object as an IUpdatedEventListener, so account updates arrive at
            // OnUpdated and invalidate the value.
            _tradingAccountInfo.UpdatedEvent.AddListener(this, true);
            _featuredBrokersRepository.Items.Changed += Invalidate;
            _fluidOnboardingShowOnCurrentScreenValueSource.Invalidated += Invalidate;
            _kycSettingsProvider.IsReadyChanged += Invalidate;
            _profileManagementSettings.IsReadyChanged += Invalidate;
            _profileStatusValueSource.Invalidated += Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged += Invalidate;
        }

        public override void Dispose()
        {
            _tradingAccountInfo.UpdatedEvent.RemoveListener(this);
            _featuredBrokersRepository.Items.Changed -= Invalidate;
            _fluidOnboardingShowOnCurrentScreenValueSource.Invalidated -= Invalidate;
            _kycSettingsProvider.IsReadyChanged -= Invalidate;
            _profileManagementSettings.IsReadyChanged -= Invalidate;
            _profileStatusValueSource.Invalidated -= Invalidate;
            _tradingAccountInfoRepository.IsReadyChanged -= Invalidate;
            // The profile status source is disposed here as well, so this instance takes ownership
            // of it even though it was injected.
            _profileStatusValueSource.Dispose();
            base.Dispose();
        }

        public void OnUpdated()
        {
            // Routes account updates into the same invalidation path as the other subscribed
            // events.
            this.Invalidate();
        }

        protected override FluidOnboardingRibbonState CalculateValue()
        {
            return CalculateValueInternal();
        }

        private FluidOnboardingRibbonState CalculateValueInternal()
        {
            // The featured-broker prompt is checked before any readiness or feature gate, so it
            // can show while KYC or profile settings are not ready. It always needs the current
            // screen to be listed, whatever checkCurrentScreen is.
            if (_featuredBrokersRepository.HasItems)
            {
                if (_fluidOnboardingShowOnCurrentScreenValueSource.Value)
                {
                    return FluidOnboardingRibbonState.OpenFeaturedBrokerLiveAccount;
                }
            }

            // Either settings source not being ready hides the ribbon; each one's IsReadyChanged
            // recalculates the value later.
            if (_kycSettingsProvider.IsNotReady() ||
                _profileManagementSettings.IsNotReady())
            {
                return FluidOnboardingRibbonState.None;
            }

            if (!_tradingAccountInfoRepository.IsReady)
            {
                return FluidOnboardingRibbonState.None;
            }

            // Only when checkCurrentScreen is true does an unlisted screen hide the status-based
            // prompts below.
            if (_checkCurrentScreen && !_fluidOnboardingShowOnCurrentScreenValueSource.Value)
            {
                return FluidOnboardingRibbonState.None;
            }

            // Both profile-management flags must be on for any status-based prompt.
            if (!_profileManagementSettings.Section.IsEnabled
                || !_profileManagementSettings.Section.IsFluidOnboardingEnabled)
            {
                return FluidOnboardingRibbonState.None;
            }

            // A null Settings and a null per-country section both lead to None.
            var kycSettingsSection = _kycSettingsProvider.Settings?.KycPerCountrySettingsSection;
            if (kycSettingsSection == null)
            {
                return FluidOnboardingRibbonState.None;
            }

            var status = _profileStatusValueSource.Value;

            // A profile status that is not yet known gives no prompt.
            if (!status.HasValue)
            {
                return FluidOnboardingRibbonState.None;
            }

            // Draft and Rejected ask to activate the account, RevisionRequired adds KYC attention,
            // and Submitted or Validated go on to the deposit or account-type checks.
            switch (status)
            {
                case Status.Draft:
                case Status.Rejected:
                    return FluidOnboardingRibbonState.ActivateAccount;
                case Status.RevisionRequired:
                    return FluidOnboardingRibbonState.ActivateAccountKycAttention;
                case Status.Submitted:
                case Status.Validated:
                    // Example: Submitted with deposits disabled for that status gives
                    // ActivateAccount, while Submitted with deposits enabled, or Validated, goes
                    // on to the account-type check.
                    if (status == Status.Submitted && !kycSettingsSection.IsDepositWhenStatusSubmittedEnabled)
                        return FluidOnboardingRibbonState.ActivateAccount;

                    if (_tradingAccountInfo.Type == EnvironmentType.Live)
                    {
                        // A live account with a positive balance needs no prompt; a balance of
                        // zero or less asks for a deposit. Any other account is asked to switch
                        // to live.
                        return _tradingAccountInfo.Balance > 0
                                   ? FluidOnboardingRibbonState.None
                                   : FluidOnboardingRibbonState.DepositNow;
                    }

                    // Reached for Submitted or Validated when the account type is not Live.
                    return FluidOnboardingRibbonState.SwitchToLiveAccount;
            }

            // Any status value not matched by a case above ends here with an exception.
            throw new ArgumentOutOfRangeException();
        }
    }
}

/*
 * Ribbon item that offers the switch to a live account. Its execute command records an analytics
 * event and then asks the switch-to-live service to try the switch. The hide command forwards to
 * the force-hide service. Title, State and Color are fixed values.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Account;
using Common.ViewModels.FluidOnBoarding.Ribbon;
using Common.ViewModels.Services.Accounts;
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingSwitchToLiveAccountViewModel))]
  public class FluidOnBoardingSwitchToLiveAccountViewModel : IFluidOnBoardingSwitchToLiveAccountViewModel
  {
    private readonly ISwitchToLiveAccountService _switchToLiveAccountService;
    private readonly IAnalyticService _analyticService;

    public FluidOnBoardingSwitchToLiveAccountViewModel(
      [NotNull] ISwitchToLiveAccountService switchToLiveAccountService,
      [NotNull] IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService,
      [NotNull] IAnalyticService analyticService)
    {
      _switchToLiveAccountService = switchToLiveAccountService;
      _analyticService = analyticService;
      HideOnBoardingCommand = new MobileRelayCommand(forceHideFluidOnboardingRibbonService.ForceHideRibbon);
      // The private method is bound as the action, so tracking and switching always run together
      // in one call.
      TryToExecuteOnBoardingCommand = new MobileRelayCommand(TrySwitchToLive);
    }

    /// <summary>
    /// The click event is tracked first, so it is recorded before the service is asked to switch
    /// and whatever that call then does.
    /// </summary>
    private void TrySwitchToLive()
    {
      _analyticService.Track(new SwitchToLiveRibbonClickedAnalyticEvent());
      _switchToLiveAccountService.TryToSwitchToLive();
    }

    public IMobileCommand TryToExecuteOnBoardingCommand { get; }
    public IMobileCommand HideOnBoardingCommand { get; }
    public string Title => MobileStrings.SwitchToLive;
    public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.SwitchToLiveAccount;
    public FluidOnBoardingColor Color => FluidOnBoardingColor.PositiveAccentColor;

    /// <summary>
    /// Releases the two commands built in the constructor; the services are injected and not
    /// disposed here.
    /// </summary>
    public void Dispose()
    {
      TryToExecuteOnBoardingCommand.Dispose();
      HideOnBoardingCommand.Dispose();
    }
  }
}

/*
 * Ribbon item whose execute command is the injected open-live-account command itself, with no
 * wrapper. Only the hide command is built here, around the force-hide service. Title, State and
 * Color are fixed.
 */
using Core.Container;
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Login;
using Mobile.LocalizedStrings;
using Common.ViewModels.FluidOnBoarding.Ribbon;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingOpenFeaturedBrokersViewModel))]
  public class FluidOnBoardingOpenFeaturedBrokersViewModel : IFluidOnBoardingOpenFeaturedBrokersViewModel
  {
    private readonly IOpenFeaturedBrokerLiveAccountCommand _openFeaturedBrokerLiveAccountCommand;

    public FluidOnBoardingOpenFeaturedBrokersViewModel([NotNull] IOpenFeaturedBrokerLiveAccountCommand openFeaturedBrokerLiveAccountCommand, IUserForceHideFluidOnboardingRibbonService userForceHideFluidOnboardingRibbonService)
    {
      _openFeaturedBrokerLiveAccountCommand = openFeaturedBrokerLiveAccountCommand;
      HideOnBoardingCommand = new MobileRelayCommand(userForceHideFluidOnboardingRibbonService.ForceHideRibbon);
    }

    /// <summary>
    /// Returns the same injected instance each time, so any can-execute or execute behaviour comes
    /// wholly from that command.
    /// </summary>
    public IMobileCommand TryToExecuteOnBoardingCommand => _openFeaturedBrokerLiveAccountCommand;
    public IMobileCommand HideOnBoardingCommand { get; }
    public string Title => MobileStrings.OpenLiveAccount;
    public FluidOnboardingRibbonState State => FluidOnboardingRibbonState.OpenFeaturedBrokerLiveAccount;
    public FluidOnBoardingColor Color => FluidOnBoardingColor.PositiveAccentColor;

    /// <summary>
    /// Treats the injected command as its own and disposes it along with the hide command.
    /// </summary>
    public void Dispose()
    {
      TryToExecuteOnBoardingCommand.Dispose();
      HideOnBoardingCommand.Dispose();
      _openFeaturedBrokerLiveAccountCommand.Dispose();
    }
  }
}

/*
 * Ribbon item that takes its title, state and both commands from the activate-account base class
 * and adds a positive-accent Color.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc;
using Common.ViewModels.FluidOnBoarding.Ribbon;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
  /// <summary>
  /// Per-dependency export, so each resolve, such as the ribbon view model's factory call, gets a
  /// fresh instance.
  /// </summary>
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingActivateAccountViewModel))]
  public class FluidOnBoardingActivateAccountViewModel :
    FluidOnBoardingActivateAccountViewModelBase,
    IFluidOnBoardingActivateAccountViewModel
  {
    public FluidOnBoardingActivateAccountViewModel(IActivateAccountService activateAccountService, IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService) : base(activateAccountService, forceHideFluidOnboardingRibbonService)
    {
    }

    public FluidOnBoardingColor Color => FluidOnBoardingColor.PositiveAccentColor;
  }
}

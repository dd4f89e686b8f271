/*
 * Ribbon item that keeps every behaviour of the activate-account base class, including its title,
 * state and commands, and adds only a Color.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Kyc;
using Common.ViewModels.FluidOnBoarding.Ribbon;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
  [Export(InstanceKind.PerDependency, typeof(IFluidOnBoardingActivateAccountKycAttentionViewModel))]
  public class FluidOnBoardingActivateAccountKycAttentionViewModel :
    FluidOnBoardingActivateAccountViewModelBase,
    IFluidOnBoardingActivateAccountKycAttentionViewModel
  {
    public FluidOnBoardingActivateAccountKycAttentionViewModel(IActivateAccountService activateAccountService, IUserForceHideFluidOnboardingRibbonService forceHideFluidOnboardingRibbonService) : base(activateAccountService, forceHideFluidOnboardingRibbonService)
    {
    }

    /// <summary>
    /// Negative accent, the only difference from the plain activate-account item, which uses the
    /// positive accent.
    /// </summary>
    public FluidOnBoardingColor Color => FluidOnBoardingColor.NegativeAccentColor;
  }
}

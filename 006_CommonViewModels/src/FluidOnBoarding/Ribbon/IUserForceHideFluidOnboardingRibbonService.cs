/*
 * Single-command contract that forces the onboarding ribbon to hide.
 */
namespace Common.ViewModels.FluidOnBoarding.Ribbon
{
    public interface IUserForceHideFluidOnboardingRibbonService
    {
        void ForceHideRibbon();
    }
}

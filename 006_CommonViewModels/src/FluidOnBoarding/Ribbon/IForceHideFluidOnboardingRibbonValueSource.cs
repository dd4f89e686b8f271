using Common.Domain.ValueSources;

namespace Common.ViewModels.FluidOnBoarding.Ribbon
{
    /// <summary>
    /// True once the current user has hidden the fluid onboarding ribbon.
    /// </summary>
    public interface IForceHideFluidOnboardingRibbonValueSource : IValueSource<bool>
    {
    }
}

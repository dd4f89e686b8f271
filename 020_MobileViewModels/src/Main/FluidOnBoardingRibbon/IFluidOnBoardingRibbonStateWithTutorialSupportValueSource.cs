/*
 * A second per-dependency FluidOnboardingRibbonState source type, also adding no members.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
    public interface IFluidOnBoardingRibbonStateWithTutorialSupportValueSource : IValueSourcePerDependency<FluidOnboardingRibbonState>
    {
    }
}

/*
 * Value source of a bool that declares no members itself.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
    public interface IFluidOnboardingShowOnCurrentScreenValueSource : IValueSource<bool>
    {
    }
}

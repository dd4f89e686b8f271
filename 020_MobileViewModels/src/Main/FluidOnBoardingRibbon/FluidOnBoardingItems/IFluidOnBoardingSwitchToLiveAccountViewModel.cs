/*
 * Ribbon item view model known only by this type, no members.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    public interface IFluidOnBoardingSwitchToLiveAccountViewModel : IFluidOnBoardingItemViewModel
    {
    }
}

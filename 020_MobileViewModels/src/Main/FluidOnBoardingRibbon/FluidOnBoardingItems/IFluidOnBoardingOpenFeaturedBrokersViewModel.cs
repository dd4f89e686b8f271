/*
 * Separate IFluidOnBoardingItemViewModel type; it adds no members of its own.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    public interface IFluidOnBoardingOpenFeaturedBrokersViewModel : IFluidOnBoardingItemViewModel
    {
    }
}

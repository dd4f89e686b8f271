/*
 * An IFluidOnBoardingItemViewModel under a separate name, without new members.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    public interface IFluidOnBoardingActivateAccountViewModel : IFluidOnBoardingItemViewModel
    {
    }
}

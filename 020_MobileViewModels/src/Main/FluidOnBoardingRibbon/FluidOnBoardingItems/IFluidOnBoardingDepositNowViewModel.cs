/*
 * Ribbon item type declaring no members beyond IFluidOnBoardingItemViewModel.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    public interface IFluidOnBoardingDepositNowViewModel : IFluidOnBoardingItemViewModel
    {
    }
}

/*
 * Ribbon item view model type that adds nothing to its base.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    public interface IFluidOnBoardingActivateAccountKycAttentionViewModel : IFluidOnBoardingItemViewModel
    {
    }
}

/*
 * Identifies which onboarding prompt a ribbon item represents, with None meaning no prompt.
 * IFluidOnBoardingItemViewModel reports one of these as its State.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
    public enum FluidOnboardingRibbonState
    {
        None,
        SwitchToLiveAccount,
        ActivateAccount,
        ActivateAccountKycAttention,
        DepositNow,
        OpenFeaturedBrokerLiveAccount,
        CloseAccount,
        EmailValidation,
        Spread
    }
}

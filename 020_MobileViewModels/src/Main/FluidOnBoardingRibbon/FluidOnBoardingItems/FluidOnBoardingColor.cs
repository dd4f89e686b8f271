/*
 * Colour choices for an onboarding ribbon item: positive accent, negative accent or khaki.
 */
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems
{
    public enum FluidOnBoardingColor
    {
        PositiveAccentColor,
        NegativeAccentColor,
        Khaki
    }
}

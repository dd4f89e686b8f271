/*
 * A single disposable onboarding ribbon item with a title, its prompt state and colour, and two
 * commands: one that tries to run the onboarding action and one that hides the item.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon.FluidOnBoardingItems;
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
    public interface IFluidOnBoardingItemViewModel : IDisposable
    {
        IMobileCommand TryToExecuteOnBoardingCommand { get; }
        IMobileCommand HideOnBoardingCommand { get; }

        string Title { get; }

        FluidOnboardingRibbonState State { get; }
        
        FluidOnBoardingColor Color { get; }
    }
}

/*
 * Disposable ribbon container that exposes whether the ribbon is visible and which item view model
 * is current, and raises property-change notifications.
 */
using System;
using Common.ViewModels.Threading;
namespace Mobile.ViewModels.Main.FluidOnBoardingRibbon
{
    public interface IFluidOnBoardingRibbonViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        bool IsRibbonVisible { get; }
        IFluidOnBoardingItemViewModel CurrentViewModel { get; }
    }
}

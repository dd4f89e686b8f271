/*
 * Raises an event when the user hides the switch-to-live ribbon.
 */
using System;

namespace Common.ViewModels.FluidOnBoarding.Ribbon
{
    public interface IUserForceHideFluidOnboardingEventSource
    {
        event Action UserHideSwitchToLiveRibbon;
    }
}

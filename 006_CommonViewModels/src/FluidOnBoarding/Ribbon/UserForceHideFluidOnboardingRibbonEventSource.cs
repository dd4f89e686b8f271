/*
 * One singleton acts as both the service callers use to hide the onboarding ribbon and the source
 * of the UserHideSwitchToLiveRibbon event that subscribers listen to.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.FluidOnBoarding.Ribbon;

[Export(InstanceKind.Single, typeof(IUserForceHideFluidOnboardingEventSource), typeof(IUserForceHideFluidOnboardingRibbonService))]
public class UserForceHideFluidOnboardingRibbonEventSource : IUserForceHideFluidOnboardingEventSource, IUserForceHideFluidOnboardingRibbonService
{
    public event Action UserHideSwitchToLiveRibbon;
    public void ForceHideRibbon()
    {
        UserHideSwitchToLiveRibbon.Raise();
    }
}

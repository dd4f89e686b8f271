/*
 * Tracks whether the switch-to-live onboarding ribbon has been force-hidden for the current user.
 * A hide event sets the flag, and a credentials change to a different login clears it; both
 * invalidate, so the published value is simply the flag.
 */
using Common.Domain.User;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;


namespace Common.ViewModels.FluidOnBoarding.Ribbon;

[Export(InstanceKind.Single, typeof(IForceHideFluidOnboardingRibbonValueSource))]
public class ForceHideFluidOnboardingRibbonValueSource : ValueSource<bool>,
    IForceHideFluidOnboardingRibbonValueSource
{
    private readonly ICurrentCredentialsProvider _currentCredentialsProvider;
    private readonly IUserForceHideFluidOnboardingEventSource _forceHideFluidOnboardingEventSource;

    /// <summary>
    /// Login of the last non-null user seen; it stays null if nobody is signed in at construction.
    /// </summary>
    [CanBeNull] private long? _currentUserLogin;
    private bool _isForceHideSwitchToLiveRibbon;
    public ForceHideFluidOnboardingRibbonValueSource(IUserForceHideFluidOnboardingEventSource forceHideFluidOnboardingEventSource,
        ICurrentCredentialsProvider currentCredentialsProvider) : base(ThreadKind.NotImportant)
    {
        _forceHideFluidOnboardingEventSource = forceHideFluidOnboardingEventSource;
        _currentCredentialsProvider = currentCredentialsProvider;

        _currentUserLogin = _currentCredentialsProvider.CurrentUser?.Login;
        _currentCredentialsProvider.CurrentCredentialsChanged += CurrentCredentialsProviderOnCurrentCredentialsChanged;
        _forceHideFluidOnboardingEventSource.UserHideSwitchToLiveRibbon += ForceHideFluidOnboardingEventSourceOnUserHideFluidOnboarding;
    }

    private void CurrentCredentialsProviderOnCurrentCredentialsChanged()
    {
        // A change to no user is ignored. Signing out and back in with the same login keeps the
        // ribbon hidden, while another login resets it to false.
        if (_currentCredentialsProvider.CurrentUser is not null)
        {
            if (_currentUserLogin == _currentCredentialsProvider.CurrentUser.Login)
                return;

            _currentUserLogin = _currentCredentialsProvider.CurrentUser.Login;
            _isForceHideSwitchToLiveRibbon = false;

            Invalidate();
        }
    }

    /// <summary>
    /// Sets the flag whichever user is current; it lasts until a different login appears.
    /// </summary>
    private void ForceHideFluidOnboardingEventSourceOnUserHideFluidOnboarding()
    {
        _isForceHideSwitchToLiveRibbon = true;
        Invalidate();
    }

    protected override bool CalculateValue()
    {
        return _isForceHideSwitchToLiveRibbon;
    }

    /// <summary>
    /// Only detaches the two handlers; flag and login are left as they are.
    /// </summary>
    public void Dispose()
    {
        _forceHideFluidOnboardingEventSource.UserHideSwitchToLiveRibbon -= ForceHideFluidOnboardingEventSourceOnUserHideFluidOnboarding;
        _currentCredentialsProvider.CurrentCredentialsChanged -= CurrentCredentialsProviderOnCurrentCredentialsChanged;
    }

}

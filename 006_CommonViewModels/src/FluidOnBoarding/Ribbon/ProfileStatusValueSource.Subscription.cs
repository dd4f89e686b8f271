/*
 * Invalidates the value source whenever the profile repository's readiness changes or the followed
 * profile reports an update. The profile is followed from the first time the repository is ready.
 * Dispose removes both handlers before the base dispose.
 */
using Common.Domain.CId.ProfileManagement;

namespace Common.ViewModels.FluidOnBoarding.Ribbon;

public partial class ProfileStatusValueSource
{
    /// <summary>
    /// The profile whose updates are followed; null until the repository is ready.
    /// </summary>
    private IKycProfile _subscribedProfile;

    private void KycProfileRepositoryOnIsReadyChanged()
    {
        SubscribeToProfileUpdatesIfNeeded();
        Invalidate();
    }

    private void SubscribeToProfileUpdatesIfNeeded()
    {
        // The profile is taken only once. Later readiness changes keep the same profile object
        // even if the repository then offers another one.
        if (_subscribedProfile != null || !_kycProfileRepository.IsReady)
            return;

        _subscribedProfile = _kycProfileRepository.KycProfile;
        _subscribedProfile.Updated += OnProfileUpdated;
    }

    private void OnProfileUpdated()
    {
        Invalidate();
    }

    public override void Dispose()
    {
        _kycProfileRepository.IsReadyChanged -= KycProfileRepositoryOnIsReadyChanged;
        if (_subscribedProfile != null)
            _subscribedProfile.Updated -= OnProfileUpdated;

        base.Dispose();
    }
}

/*
 * Publishes the KYC profile's Status as a per-dependency value source: null while the profile
 * repository is not ready, and the profile's status once it is.
 */
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.FluidOnBoarding.Ribbon;

[Export(InstanceKind.PerDependency, typeof(IProfileStatusValueSource))]
public partial class ProfileStatusValueSource : ValueSourcePerDependency<Status?>, IProfileStatusValueSource
{
    private readonly IKycProfileRepository _kycProfileRepository;

    public ProfileStatusValueSource(IKycProfileRepository kycProfileRepository) : base(ThreadKind.NotImportant)
    {
        _kycProfileRepository = kycProfileRepository;
        // Readiness changes reach this instance through KycProfileRepositoryOnIsReadyChanged, and
        // SubscribeToProfileUpdatesIfNeeded also runs once at creation.
        _kycProfileRepository.IsReadyChanged += KycProfileRepositoryOnIsReadyChanged;
        SubscribeToProfileUpdatesIfNeeded();
    }

    protected override Status? CalculateValue()
    {
        // KycProfile is read only after IsReady is true.
        return _kycProfileRepository.IsReady ? _kycProfileRepository.KycProfile.Status : null;
    }
}

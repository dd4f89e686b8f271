using Common.Domain.CId.ProfileManagement;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// Whether the loaded profile passes the appropriateness test; null while the repository is not
    /// ready or the test has no result.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileManagementAppropriatenessPassValueSource))]
    public class KycProfileManagementAppropriatenessPassValueSource : ValueSource<bool?>, IKycProfileManagementAppropriatenessPassValueSource
    {
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IKycProfileManagementAppropriatenessTestService _appropriatenessTestService;

        public KycProfileManagementAppropriatenessPassValueSource(
            IKycProfileRepository kycProfileRepository,
            IKycProfileManagementAppropriatenessTestService appropriatenessTestService)
        {
            _kycProfileRepository = kycProfileRepository;
            _appropriatenessTestService = appropriatenessTestService;

            // A single instance for the whole session, so the subscriptions are never removed.
            _kycProfileRepository.IsReadyChanged += Invalidate;
            _kycProfileRepository.KycProfile.Updated += Invalidate;
            _appropriatenessTestService.IsReadyChanged += Invalidate;
        }

        protected override bool? CalculateValue()
        {
            if (!_kycProfileRepository.IsReady)
            {
                return null;
            }

            return _appropriatenessTestService.TryPass(_kycProfileRepository.KycProfile, out _);
        }
    }
}

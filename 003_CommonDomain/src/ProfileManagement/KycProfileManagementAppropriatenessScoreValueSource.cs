using Common.Domain.CId.ProfileManagement;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// The appropriateness test score of the loaded profile; null while the repository is not ready
    /// or the test has no result.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IKycProfileManagementAppropriatenessScoreValueSource))]
    public class KycProfileManagementAppropriatenessScoreValueSource : ValueSource<int?>, IKycProfileManagementAppropriatenessScoreValueSource
    {
        private readonly IKycProfileRepository _kycProfileRepository;
        private readonly IKycProfileManagementAppropriatenessTestService _appropriatenessTestService;

        public KycProfileManagementAppropriatenessScoreValueSource(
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

        protected override int? CalculateValue()
        {
            if (!_kycProfileRepository.IsReady)
            {
                return null;
            }

            int score;
            return _appropriatenessTestService.TryPass(_kycProfileRepository.KycProfile, out score).HasValue ? score : (int?)null;
        }
    }
}

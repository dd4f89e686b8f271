/*
 * Exposes whether the account counts as activated, computed by CalculateValue from the identity
 * profile repository. The constructor subscribes to the repository's readiness change and to the
 * profile's update event, and both handlers only call Invalidate, so CalculateValue is the one
 * place holding the activation rule. Dispose removes both subscriptions.
 */
using Common.Domain.Account;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Equality;
using Common.Domain.ProfileManagement.Enums;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Server.Account
{
    /// <summary>
    /// True only when the identity profile repository is ready and the profile status is Validated
    /// or Accredited. The value is calculated again whenever readiness or the profile changes.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IIsAccountActivatedValueSource))]
    public class IsAccountActivatedValueSource : ValueSourcePerDependency<bool>, IIsAccountActivatedValueSource
    {
        /// <summary>
        /// Held for the lifetime of the instance; it is both the event source and the data source
        /// for CalculateValue.
        /// </summary>
        private readonly IKycProfileRepository _profileRepository;

        public IsAccountActivatedValueSource(IKycProfileRepository profileRepository)
            : base(ThreadKind.NotImportant)
        {
            _profileRepository = profileRepository;
            _profileRepository.IsReadyChanged += OnProfileRepositoryIsReadyChanged;
            // The handler is attached to the KycProfile object returned here, and Dispose detaches
            // it from the object returned at that time.
            _profileRepository.KycProfile.Updated += OnProfileUpdated;
        }

        protected override bool CalculateValue()
        {
            // Readiness is checked first so the profile status is never read from a repository
            // that is not ready.
            if (!_profileRepository.IsReady)
            {
                return false;
            }

            // Any status other than these two, including any status not yet known, gives false.
            return _profileRepository.KycProfile.Status.In(Status.Validated,
                Status.Accredited);
        }

        private void OnProfileUpdated()
        {
            Invalidate();
        }

        private void OnProfileRepositoryIsReadyChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// Detaches both handlers attached in the constructor, so a disposed instance no longer
        /// reacts to repository changes.
        /// </summary>
        public override void Dispose()
        {
            _profileRepository.KycProfile.Updated -= OnProfileUpdated;
            _profileRepository.IsReadyChanged -= OnProfileRepositoryIsReadyChanged;
        }
    }
}

/*
 * Turns the current KYC profile status into a short analytics label, waiting first until the
 * profile repository reports it is ready.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Tutorial.Daemons.Analytic
{
    [Export(InstanceKind.Single, typeof(IKycStatusAnalyticStringProvider))]
    public class KycStatusAnalyticStringProvider : IKycStatusAnalyticStringProvider
    {
        private readonly IKycProfileRepository _kycProfileRepository;

        public KycStatusAnalyticStringProvider(IKycProfileRepository kycProfileRepository)
        {
            _kycProfileRepository = kycProfileRepository;
        }

        public async Task<string> Get(IPublicCancellationToken publicCancellationToken)
        {
            // The profile is read only after this wait completes, so the status comes from a
            // repository that has finished loading.
            await _kycProfileRepository.ReadyAsync(publicCancellationToken);

            var status = _kycProfileRepository.KycProfile.Status;

            // Five statuses map to fixed labels, e.g. RevisionRequired gives "revisionRequired";
            // any other value throws an ArgumentException whose message is the status name.
            return status switch
            {
                Common.Domain.ProfileManagement.Enums.Status.Draft => "draft",
                Common.Domain.ProfileManagement.Enums.Status.RevisionRequired => "revisionRequired",
                Common.Domain.ProfileManagement.Enums.Status.Validated => "validated",
                Common.Domain.ProfileManagement.Enums.Status.Submitted => "submitted",
                Common.Domain.ProfileManagement.Enums.Status.Rejected => "rejected",
                _ => throw new ArgumentException(status.ToString())
            };
        }
    }
}

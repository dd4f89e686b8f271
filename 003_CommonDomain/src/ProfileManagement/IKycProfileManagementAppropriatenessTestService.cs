/*
 * Tests a KYC profile's appropriateness, returning the score through an out parameter and a
 * nullable pass flag; it also reports readiness and is disposable.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;

namespace Common.Domain.ProfileManagement
{
    public interface IKycProfileManagementAppropriatenessTestService : IReadyStatusProvider, IDisposable
    {
        bool? TryPass(IKycProfile kycProfile, out int score);
    }
}

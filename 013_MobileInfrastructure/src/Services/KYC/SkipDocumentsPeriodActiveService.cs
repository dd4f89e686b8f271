/*
 * Tells whether the KYC document-skip period is still running, counted as 14 days from the
 * profile's skip timestamp against server UTC time.
 */
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Time;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Services.KYC
{
    [Export(InstanceKind.Single, typeof(ISkipDocumentsPeriodActiveService))]
    public class SkipDocumentsPeriodActiveService : ISkipDocumentsPeriodActiveService
    {
        private readonly IKycProfile _kycProfile;
        private readonly IObsoleteTimeService _timeService;

        public SkipDocumentsPeriodActiveService(IKycProfile kycProfile, IObsoleteTimeService timeService)
        {
            this._kycProfile = kycProfile;
            this._timeService = timeService;
        }

        public bool IsSkipDocumentsPeriodActive
        {
            get
            {
                if (_kycProfile.SkipKycDocumentsTimestamp != null)
                {
                    // The comparison is strict: a timestamp at 10:00 keeps the period active until
                    // just before 10:00 fourteen days later. A missing timestamp means not active.
                    return _kycProfile.SkipKycDocumentsTimestamp.Value.AddDays(14) > _timeService.ServerUtcNow;
                }

                return false;
            }
        }
    }
}

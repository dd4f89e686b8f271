using Common.Domain.ValueSources;

namespace Mobile.Domain.Kyc
{
    /// <summary>
    /// Whether a deposit is offered while the KYC profile waits for verification; null while
    /// that is not yet known.
    /// </summary>
    public interface IKycProfileDepositAvailabilityValueSource : IValueSource<bool?>
    {
    }
}

using Common.Domain.ValueSources;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// Whether profile management (KYC) is available to the user; null while it is not known yet.
    /// </summary>
    public interface IProfileManagementAvailabilityValueSource : IValueSource<bool?>
    {
    }
}

using Common.Domain.ValueSources;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// Whether the client's profile passes the appropriateness test; null while that is not known.
    /// </summary>
    public interface IKycProfileManagementAppropriatenessPassValueSource : IValueSource<bool?>
    {
    }
}

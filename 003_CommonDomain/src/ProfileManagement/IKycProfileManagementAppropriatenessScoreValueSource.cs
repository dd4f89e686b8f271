using Common.Domain.ValueSources;

namespace Common.Domain.ProfileManagement
{
    /// <summary>
    /// The appropriateness test score of the client's profile; null while it is not known.
    /// </summary>
    public interface IKycProfileManagementAppropriatenessScoreValueSource : IValueSource<int?>
    {
    }
}

using Common.Domain.ValueSources;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    /// <summary>
    /// Whether copying is enabled for the selected account's parent account; null while not known.
    /// </summary>
    public interface ISelectedAccountCopyingEnabledValueSource : IValueSourcePerDependency<bool?>
    {
    }
}

using Common.Domain.ValueSources;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// Whether the user has a live account; null while not known.
    /// </summary>
    public interface IHasLiveAccountValueSource : IValueSource<bool?>
    {
    }
}

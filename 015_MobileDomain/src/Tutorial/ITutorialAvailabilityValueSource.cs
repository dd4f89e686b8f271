using Common.Domain.ValueSources;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// Whether the tutorial is available to the user.
    /// </summary>
    public interface ITutorialAvailabilityValueSource : IValueSource<bool>
    {
    }
}

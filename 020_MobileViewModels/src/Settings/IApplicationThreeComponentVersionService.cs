using JetBrains.Annotations;

namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// Always ready, no need to extend IReadyStatusProviderExtended.
    /// </summary>
    public interface IApplicationThreeComponentVersionService
    {
        /// <summary>
        /// Version made of three parts, never null.
        /// </summary>
        [NotNull]
        string Version { get; }
    }
}

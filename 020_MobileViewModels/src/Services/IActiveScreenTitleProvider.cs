using System;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// An analog for TopViewController. Technically only one tab can be visible at a time.
    /// Always ready, no need to extend IReadyStatusProviderExtended
    /// </summary>
    public interface IActiveScreenTitleProvider
    {
        /// <summary>
        /// Raised whenever Title changes, so listeners read Title again.
        /// </summary>
        [UsedImplicitly]
        event Action Changed;

        [NotNull]
        string Title { get; }
    }
}

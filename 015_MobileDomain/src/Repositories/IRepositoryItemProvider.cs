/*
 * Declares a disposable, extended ready-status provider of one item chosen by a settable ItemId.
 * Separate events report in-place updates, replacement, and either of the two.
 */
using System;
using Common.Domain.Application.Ready;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// out T lets a provider of a more derived reference type be used as a provider of its base
    /// type.
    /// </summary>
    public interface IRepositoryItemProvider<out T> : IReadyStatusProviderExtended, IDisposable where T : class
    {
        /// <summary>Returns found item or Null</summary>
        T Item { get; }

        long ItemId { get; set; }

        event Action ItemUpdatedOrReplaced;
        event Action ItemUpdated;
        event Action ItemReplaced;
    }
}

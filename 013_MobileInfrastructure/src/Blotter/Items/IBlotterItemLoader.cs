/*
 * Ready-status provider for loading blotter items: the newest batch, or more items given the
 * oldest known id, each cancellable. It also has an IsLoadingMore flag and an AddedOrUpdated event
 * for single items.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Blotter.Events;
using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.Blotter.Items
{
  public interface IBlotterItemLoader : IReadyStatusProviderExtended
  {
    bool IsLoadingMore { get; }

    Task<IBlotterItem[]> LoadNewest(IPublicCancellationToken token);

    Task<IBlotterItem[]> LoadMore(long oldestId, IPublicCancellationToken token);

    event Action<IBlotterItem> AddedOrUpdated;
  }
}

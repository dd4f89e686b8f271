/*
 * Write-side contract for a blotter item store: flag setters, reset and clear, AddUpdate and
 * AddUpdates alongside a separate ApplyUpdates, adding history, and events requesting updates, a
 * refresh or more history.
 */
using System;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
  public interface IWritableBlotterItemRepository
  {
    void SetIsReady(bool value);

    void SetIsLoading(bool value);

    void Reset();

    void SetHasMoreHistory(bool value);

    void AddUpdate(IBlotterItem addedOrUpdatedItem);

    void AddUpdates(IBlotterItem[] items);

    void ApplyUpdates();

    event Action UpdatesRequested;

    event MoreHistoryRequestedDelegate MoreHistoryRequested;

    event Action RefreshRequested;

    void AddHistory(IBlotterItem[] items);

    void ClearItems();
  }

  public delegate void MoreHistoryRequestedDelegate(long oldestKnownId);
}

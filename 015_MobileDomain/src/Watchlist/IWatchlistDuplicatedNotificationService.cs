/*
 * Pairs a Duplicated event with RaiseDuplicated, a method for firing it.
 */
using System;

namespace Mobile.Domain.Watchlist
{
    public interface IWatchlistDuplicatedNotificationService
    {
        event Action Duplicated;
        void RaiseDuplicated();
    }
}

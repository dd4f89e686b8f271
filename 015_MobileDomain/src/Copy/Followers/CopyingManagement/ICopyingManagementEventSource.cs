/*
 * Publishes copying lifecycle events keyed by follower id. Each Raise method pairs with one event,
 * and the started event also carries the deposit amount.
 */
using System;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementEventSource
    {
        event Action<long, decimal> CopyingStarted;
        event Action<long> CopyingStopped;
        event Action<long> CopyingRestarted;

        void RaiseCopyingStarted(long followerId, decimal deposit);
        void RaiseCopyingStopped(long followerId);
        void RaiseCopyingRestarted(long followerId);
    }
}

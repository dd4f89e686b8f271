/*
 * Shared single instance that broadcasts copy lifecycle changes. CopyingManagementService calls
 * the Raise methods only after the server accepts a start, stop or restart request. Listeners get
 * the strategy follower id, plus the deposit for a start.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.Domain.Copy.Followers.CopyingManagement
{
    [Export(InstanceKind.Single, "Copy", typeof (ICopyingManagementEventSource))]
    public class CopyingManagementEventSource : ICopyingManagementEventSource
    {
        public event Action<long, decimal> CopyingStarted;

        public event Action<long> CopyingStopped;

        public event Action<long> CopyingRestarted;

        public void RaiseCopyingStarted(long followerId, decimal deposit)
        {
            CopyingStarted.Raise(followerId, deposit);
        }

        public void RaiseCopyingStopped(long followerId)
        {
            CopyingStopped.Raise(followerId);
        }

        public void RaiseCopyingRestarted(long followerId)
        {
            CopyingRestarted.Raise(followerId);
        }
    }
}

using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Extensions
{
    public static class FollowerStatusExtensions
    {
        /// <summary>
        /// CHFS_ACTIVE maps to Started, and both revoke states map to Stopping. Any unlisted
        /// value throws, so a new proto status must be added here.
        /// </summary>
        public static FollowerStatus ToDomain(this ProtoCHStrategyFollowerStatus protoStatus)
        {
            switch (protoStatus)
            {
                case ProtoCHStrategyFollowerStatus.CHFS_ACTIVE:
                    return FollowerStatus.Started;
                case ProtoCHStrategyFollowerStatus.CHFS_REVOKE_REQ:
                    return FollowerStatus.Stopping;
                case ProtoCHStrategyFollowerStatus.CHFS_REVOKE_SYNC:
                    return FollowerStatus.Stopping;
                case ProtoCHStrategyFollowerStatus.CHFS_STOPPED:
                    return FollowerStatus.Stopped;
                case ProtoCHStrategyFollowerStatus.CHFS_REMOVED:
                    return FollowerStatus.Deleted;
                case ProtoCHStrategyFollowerStatus.CHFS_DORMANT:
                    return FollowerStatus.Dormant;
                default:
                    throw new ArgumentOutOfRangeException(nameof(protoStatus), protoStatus, null);
            }
        }
    }
}

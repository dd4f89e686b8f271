/*
 * Outcome of a start-copying request: either an error passed to the server-result base, or the new
 * strategy follower id.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    public class StartCopyingResult : ServerResult
    {
        public StartCopyingResult(Error error)
            : base(error) { }

        /// <summary>
        /// Left at 0 for error results.
        /// </summary>
        public long StrategyFollowerId { get; }

        public StartCopyingResult(long strategyFollowerId)
        {
            StrategyFollowerId = strategyFollowerId;
        }
    }
}

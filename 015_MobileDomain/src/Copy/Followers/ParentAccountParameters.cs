/*
 * Immutable value holding a parent account's trader id, plant id and environment, as set on a
 * follower.
 */
namespace Mobile.Domain.Copy.Followers
{
    public readonly struct ParentAccountParameters
    {
        public long TraderId { get; }
        public string PlantId { get; }
        public string Environment { get; }

        public ParentAccountParameters(long traderId, string plantId, string environment)
        {
            TraderId = traderId;
            PlantId = plantId;
            Environment = environment;
        }
    }
}

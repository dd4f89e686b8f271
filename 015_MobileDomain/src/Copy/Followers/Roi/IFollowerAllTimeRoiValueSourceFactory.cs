/*
 * Builds an IFollowerAllTimeRoiValueSource for one given follower.
 */
namespace Mobile.Domain.Copy.Followers.Roi
{
    public interface IFollowerAllTimeRoiValueSourceFactory
    {
        IFollowerAllTimeRoiValueSource Create(IFollower follower);        
    }
}

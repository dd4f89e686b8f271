/*
 * Attempts to set the parent account parameters on a follower and returns no result.
 */
namespace Mobile.Domain.Copy.Followers
{
    public interface IFollowerParentAccountParametersInitService
    {
        void TryInitParentAccountParameters(IFollower follower);
    }
}

/*
 * Builds a follower item from the follower, the deposit currency name and that currency's digit
 * count.
 */
using Mobile.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public interface IFollowerViewModelFactory
    {
        IFollowerViewModel Create(IFollower follower, string depositCurrency, int depositCurrencyDigits);
    }
}

/*
 * Supplies a read-only string value; the interface declares no members of its own.
 */
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    public interface IFollowerCurrencyNameValueSource : IValueSource<string>
    {
    }
}

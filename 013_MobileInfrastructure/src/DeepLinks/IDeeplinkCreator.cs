/*
 * Builds an absolute deep link from an optional account login and an optional relative link.
 */
namespace Mobile.Infrastructure.DeepLinks
{
	public interface IDeeplinkCreator
    {
        string CreateAbsolute(int? accountLogin, string relativeLink = null);
    }
}

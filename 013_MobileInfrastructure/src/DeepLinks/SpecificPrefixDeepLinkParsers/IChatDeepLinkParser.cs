namespace Mobile.Infrastructure.DeepLinks.SpecificPrefixDeepLinkParsers
{
	/// <summary>
	/// Parses deep links that open the chat.
	/// </summary>
	public interface IChatDeepLinkParser : ISpecificPrefixDeepLinkParser
	{
	}
}

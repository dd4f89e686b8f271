using Common.Domain.ValueSources;

namespace Mobile.Domain.Chat
{
	/// <summary>
	/// How many chat messages from the broker are still unread.
	/// </summary>
	public interface IChatUnreadMessageCountValueSource : IValueSourcePerDependency<int>
	{
	}
}

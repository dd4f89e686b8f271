using Common.Domain.ValueSources;

namespace Mobile.Domain.Chat
{
	/// <summary>
	/// Used when chat with the broker is turned off: there is never an unread message.
	/// </summary>
	public sealed class DisabledChatUnreadMessageCountValueSource : ValueSourcePerDependency<int>, IChatUnreadMessageCountValueSource
	{
		protected override int CalculateValue()
		{
			return 0;
		}
	}
}

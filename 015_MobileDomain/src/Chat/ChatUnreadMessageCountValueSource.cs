/*
 * Exposes the number of unread chat messages as a value source that recalculates whenever the
 * repository's readiness or its message collection changes.
 */
using Common.Domain.ValueSources;

namespace Mobile.Domain.Chat
{
	/// <summary>
	/// Counts the messages held by the unread chat message repository; 0 while it is not ready.
	/// </summary>
	public sealed class ChatUnreadMessageCountValueSource : ValueSourcePerDependency<int>, IChatUnreadMessageCountValueSource
	{
		private readonly IUnreadChatMessageRepository _unreadChatMessageRepository;

		public ChatUnreadMessageCountValueSource(IUnreadChatMessageRepository unreadChatMessageRepository)
		{
			_unreadChatMessageRepository = unreadChatMessageRepository;
			// Both events are needed because CalculateValue reads both IsReady and Messages.Count.
			_unreadChatMessageRepository.IsReadyChanged += Invalidate;
			_unreadChatMessageRepository.Messages.Changed += Invalidate;
		}

		protected override int CalculateValue()
		{
			return _unreadChatMessageRepository.IsReady ? _unreadChatMessageRepository.Messages.Count : 0;
		}

		public override void Dispose()
		{
			// The two handlers are removed before base.Dispose, mirroring the constructor's
			// subscriptions.
			_unreadChatMessageRepository.IsReadyChanged -= Invalidate;
			_unreadChatMessageRepository.Messages.Changed -= Invalidate;
			base.Dispose();
		}
	}
}

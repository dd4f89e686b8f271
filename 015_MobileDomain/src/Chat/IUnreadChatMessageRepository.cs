/*
 * Holds unread chat messages in a dictionary repository, exposes readiness status, and has Clear.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections.Dictionary;

namespace Mobile.Domain.Chat
{
	public interface IUnreadChatMessageRepository : IReadyStatusProviderExtended
	{
		void Clear();
		IRepositoryDomainObjectsDictionary<IChatMessage> Messages { get; }
	}
}

/*
 * Exposes the loaded chat messages with loading and readiness status. StartLoadingMore requests
 * further messages, and LastMessagesLoaded signals that the latest batch has arrived.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;

namespace Mobile.Domain.Chat
{
	public interface IAllChatMessageRepository : ILoadingStatusProvider, IReadyStatusProviderExtended
	{
		IRepositoryItems<IChatMessage> Messages { get; }
		void StartLoadingMore();

		event Action LastMessagesLoaded;
	}
}

/*
 * Fetches chat messages in three ways, each returning an array: the latest messages, a page
 * relative to a known id, and new messages only. LoadMore takes the oldest id already held, and
 * IsLoadingMore reflects such a call; AddedOrUpdated reports single messages.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Chat
{
	public interface IChatMessageLoader : IReadyStatusProviderExtended
	{
		bool IsLoadingMore { get; }

		event Action<IChatMessage> AddedOrUpdated;

		Task<IChatMessage[]> LoadLastMessages(IPublicCancellationToken cancellationToken);
		Task<IChatMessage[]> LoadMore(long oldestId, IPublicCancellationToken cancellationToken);
		Task<IChatMessage[]> LoadNewOnly(IPublicCancellationToken cancellationToken);
	}
}

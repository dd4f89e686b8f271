/*
 * Sends a chat message asynchronously, with or without an IFile attachment, and reports success as
 * a bool. Both calls accept a cancellation token, and the service also reports readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Services.Files;

namespace Mobile.Domain.Chat
{
	public interface ISendChatMessageService : IReadyStatusProviderExtended
	{
		Task<bool> SendWithAttachmentAsync(string message, IFile file, IPublicCancellationToken cancellationToken);
		Task<bool> SendAsync(string message, IPublicCancellationToken cancellationToken);
	}
}

/*
 * Opens a preview of the file at the given location asynchronously.
 */
using System.Threading.Tasks;

namespace Mobile.Domain.Chat.Attachments
{
	public interface IAttachmentPreviewService
	{
		Task PreviewAsync(string fileLocation);
	}
}

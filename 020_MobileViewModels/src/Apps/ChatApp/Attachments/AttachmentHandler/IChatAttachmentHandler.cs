/*
 * Adds nothing to IAttachmentHandler beyond a distinct type for chat.
 */
using Mobile.ViewModels.Services.Files.AttachmentHandlers;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments.AttachmentHandler
{
	public interface IChatAttachmentHandler : IAttachmentHandler
	{
	}
}

/*
 * Per-dependency value source of AttachmentStatus?, so its value can be null.
 */
using Common.Domain.ValueSources;
using Mobile.Domain.Chat.Attachments;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
	public interface IChatAttachmentStatusValueSource : IValueSourcePerDependency<AttachmentStatus?>
	{
	}
}

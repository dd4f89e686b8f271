/*
 * Supplies the location string used for storing chat attachments.
 */
namespace Mobile.Domain.Chat.Attachments
{
	public interface IChatAttachmentStorageLocationProvider
	{
		string Location { get; }
	}
}

/*
 * Identifies a chat attachment by id, with its name and size.
 */
namespace Mobile.Domain.Chat
{
	public interface IChatMessageAttachment
	{
		long Id { get; }
		string Name { get; }
		long Size { get; }
	}
}

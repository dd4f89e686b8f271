/*
 * Marks whether a chat message came from the trader or the broker.
 */
namespace Mobile.Domain.Chat
{
	public enum ChatMessageSender
	{
		Trader,
		Broker,
	}
}

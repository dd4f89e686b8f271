/*
 * Attributes a chat message to the broker when ShouldSerializeManagerId reports true, and to the
 * trader otherwise.
 */
using Core.Connection.Protobuf.CId.Messages;
using Mobile.Domain.Chat;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoCIdMessageExtensions
    {
        public static ChatMessageSender GetChatMessageSender(this ProtoCIDMessage protoCidMessage)
        {
            if (!protoCidMessage.ShouldSerializeManagerId())
            {
                return ChatMessageSender.Trader;
            }

            return ChatMessageSender.Broker;
        }
    }
}

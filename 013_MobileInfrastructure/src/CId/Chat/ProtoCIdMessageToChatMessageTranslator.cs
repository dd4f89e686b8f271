using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Chat;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.CId.Chat
{
    /// <summary>
    /// A message with a manager id was written by the broker; any other by the trader. Only a
    /// message with a file gets an attachment.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IProtoCIdMessageToChatMessageTranslator))]
    public class ProtoCIdMessageToChatMessageTranslator : IProtoCIdMessageToChatMessageTranslator
    {
        public IChatMessage ToDomain(ProtoCIDMessage protoCidMessage)
        {
            var file = protoCidMessage.File;
            var attachment = file == null ? null : new ChatMessageAttachment(file.FileId, file.Name, file.Size);

            return new ChatMessage(protoCidMessage.MessageId, protoCidMessage.Text, attachment,
                                   protoCidMessage.CreateTimestamp.GetDateTimeFromMilliseconds(), protoCidMessage.GetChatMessageSender());
        }
    }
}

/*
 * Mapper configuration that reads and writes the memento's Attachments dictionary under the key
 * "Attachments".
 */
using Core.Mapper.Configuration;

namespace Mobile.Domain.Chat.Attachments
{
    public class ChatAttachmentsMementoMap : ClassMap<ChatAttachmentsMemento>
    {
        public ChatAttachmentsMementoMap()
        {
            Map("Attachments", m => m.Attachments, (m, value) => m.Attachments = value);
        }
    }
}

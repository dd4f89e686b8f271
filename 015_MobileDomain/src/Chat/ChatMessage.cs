/*
 * Immutable chat message and attachment records. A message stores its id, text, sender, UTC
 * creation time and attachment reference exactly as given. An attachment stores its id, name and
 * size. Neither constructor validates its input.
 */
using System;
using Common.Domain;
using Common.Infrastructure.Server;
using Core.Framework.Extension.Connection;

namespace Mobile.Domain.Chat
{
    public class ChatMessage : IChatMessage
    {
        public ChatMessage(long id, string text, IChatMessageAttachment attachment, DateTime utcCreateTimestamp, ChatMessageSender sender)
        {
            Id = id;
            Text = text;
            UtcCreateTimestamp = utcCreateTimestamp;
            Sender = sender;
            Attachment = attachment;
        }

        public long Id { get; }
        public string Text { get; }
        public ChatMessageSender Sender { get; }
        public DateTime UtcCreateTimestamp { get; }
        public IChatMessageAttachment Attachment { get; }
    }

    public class ChatMessageAttachment : IChatMessageAttachment
    {
        public ChatMessageAttachment(long id, string name, long size)
        {
            Id = id;
            Name = name;
            Size = size;
        }

        public long Id { get; }
        public string Name { get; }
        public long Size { get; }
    }
}

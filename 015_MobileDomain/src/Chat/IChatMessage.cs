/*
 * A chat message with text, sender, UTC creation time and an attachment, identified through
 * IDomainObjectWithId and IId.
 */
using System;
using Common.Domain;
using Core.Framework.Extension.Connection;

namespace Mobile.Domain.Chat
{
	public interface IChatMessage : IDomainObjectWithId, IId
	{
		string Text { get; }
		ChatMessageSender Sender { get; }
		DateTime UtcCreateTimestamp { get; }
		IChatMessageAttachment Attachment { get; }
	}
}

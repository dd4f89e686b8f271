#region usings

using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;
using Mobile.Domain.Chat;

#endregion

namespace Mobile.Infrastructure.CId.Chat
{
	/// <summary>
	///     This interface describes ProtoCIdMessage to chat message domain model object translator;
	/// </summary>
	public interface IProtoCIdMessageToChatMessageTranslator
	{
		/// <summary>
		/// Input and result are both non-null, so every proto message must map to a chat message.
		/// </summary>
		[NotNull]
		IChatMessage ToDomain([NotNull] ProtoCIDMessage protoCidMessage);
	}
}

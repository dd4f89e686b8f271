/*
 * JSON data contract for a client document action. Only the action type is required.
 */
using System.Runtime.Serialization;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Messaging.Messages.Client;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Client
{
	[DataContract(Name = "DocumentMessage", Namespace = "Messages")]
	public class JsonDocumentMessage : JsonTextMessage
	{
		[DataMember(Name = "Type", IsRequired = true)]
		public ClientActionType Type { get; set; }

		/// <summary>
		/// Nullable and not emitted when null, so a message without a document leaves this key out
		/// entirely.
		/// </summary>
		[DataMember(Name = "DocumentId", IsRequired = false, EmitDefaultValue = false)]
		public long? DocumentId { get; set; }

		[DataMember(Name = "DocumentType", IsRequired = false, EmitDefaultValue = false)]
		public DocumentType? DocumentType { get; set; }

		/// <summary>
		/// Not nullable, yet EmitDefaultValue is false, so the enum's default value is never
		/// written. A reader cannot tell that value apart from an absent field.
		/// </summary>
		[DataMember(Name = "TransactionType", IsRequired = false, EmitDefaultValue = false)]
		public TransactionRequestType TransactionType { get; set; }
	}
}

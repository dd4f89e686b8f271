/*
 * JSON data contract for a broker validation message about a section of documents. It carries a
 * required validation type and a required document type.
 */
using System.Runtime.Serialization;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.Messaging.Messages.Broker;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Broker
{
	[DataContract(Name = "DocumentSectionValidationMessage", Namespace = "Messages")]
	public class JsonDocumentSectionValidationMessage : JsonTextMessage
	{
		[DataMember(Name = "Type", IsRequired = true)]
		public ValidationMessageType Type { get; set; }

		[DataMember(Name = "DocumentType", IsRequired = true)]
		public DocumentType DocumentType { get; set; }

		/// <summary>
		/// Optional. It stays null when the message lists no document ids.
		/// </summary>
		[DataMember(Name = "DocumentIds", IsRequired = false)]
		public long[] DocumentIds { get; set; }
	}
}

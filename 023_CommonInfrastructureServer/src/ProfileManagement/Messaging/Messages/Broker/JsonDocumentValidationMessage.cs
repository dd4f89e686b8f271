/*
 * JSON data contract for a broker validation message about one document. It carries a required
 * validation type and a document id, which defaults to 0 when absent.
 */
using System.Runtime.Serialization;
using Common.Domain.ProfileManagement.Messaging.Messages.Broker;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Broker
{
	[DataContract(Name = "DocumentValidationMessage", Namespace = "Messages")]
	public class JsonDocumentValidationMessage : JsonTextMessage
	{
		[DataMember(Name = "Type", IsRequired = true)]
		public ValidationMessageType Type { get; set; }

		[DataMember(Name = "DocumentId")]
		public long DocumentId { get; set; }
	}
}

/*
 * JSON data contract for a broker validation message about the address on an ID. It adds a
 * required validation type to the inherited text.
 */
using System.Runtime.Serialization;
using Common.Domain.ProfileManagement.Messaging.Messages.Broker;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Broker
{
	[DataContract(Name = "AddressOnIdValidationMessage", Namespace = "Messages")]
	public class JsonAddressOnIdValidationMessage : JsonTextMessage
	{
		[DataMember(Name = "Type", IsRequired = true)]
		public ValidationMessageType Type { get; set; }
	}
}

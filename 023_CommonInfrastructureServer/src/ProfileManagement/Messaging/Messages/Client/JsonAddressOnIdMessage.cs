/*
 * JSON data contract for a client message that carries one required boolean about the address on
 * an ID.
 */
using System.Runtime.Serialization;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Client
{
	[DataContract(Name = "AddressOnIdMessage", Namespace = "Messages")]
	public class JsonAddressOnIdMessage : JsonTextMessage
	{
		[DataMember(Name = "Value", IsRequired = true)]
		public bool Value { get; set; }
	}
}

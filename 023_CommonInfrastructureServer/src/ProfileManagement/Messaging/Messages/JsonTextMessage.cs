/*
 * Base data contract for all profile-management JSON messages. Its optional Text is omitted from
 * output when null.
 */
using System.Runtime.Serialization;
using Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Broker;
using Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Client;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages
{
	/// <summary>
	/// The KnownType list lets the data contract serializer write and read each subclass wherever a
	/// JsonTextMessage is declared. A new message subclass must be added here, or serializing it
	/// through the base type fails.
	/// </summary>
	[DataContract(Name = "Text", Namespace = "Messages")]
	[KnownType(typeof (JsonDocumentValidationMessage))]
	[KnownType(typeof (JsonDocumentMessage))]
	[KnownType(typeof (JsonAddressOnIdMessage))]
	[KnownType(typeof (JsonAddressOnIdValidationMessage))]
	[KnownType(typeof (JsonWithdrawalRequestVerifyMessage))]
	[KnownType(typeof (JsonDepositRequestVerifyMessage))]
	[KnownType(typeof (JsonWithdrawalRequestRevokeMessage))]
	[KnownType(typeof(JsonDocumentSectionValidationMessage))]
	public class JsonTextMessage
	{
		[DataMember(Name = "Text", IsRequired = false, EmitDefaultValue = false)]
		public string Text { get; set; }
	}
}

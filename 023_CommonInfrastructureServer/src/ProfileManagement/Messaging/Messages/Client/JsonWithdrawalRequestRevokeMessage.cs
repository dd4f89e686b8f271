/*
 * JSON data contract for a client message revoking a withdrawal request by id. A missing id
 * deserializes as 0.
 */
using System.Runtime.Serialization;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Client
{
	[DataContract(Name = "WithdrawalRequestRevokeMessage", Namespace = "Messages")]
	public class JsonWithdrawalRequestRevokeMessage : JsonTextMessage
	{
		[DataMember(Name = "WithdrawalRequestId")]
		public long WithdrawalRequestId { get; set; }
	}
}

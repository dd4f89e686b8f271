/*
 * JSON data contract for a broker withdrawal-request verify message. It carries a required action
 * type and an optional request id, which defaults to 0 when absent.
 */
using System.Runtime.Serialization;
using Common.Domain.ProfileManagement.Messaging.Messages.Broker;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Broker
{
	[DataContract(Name = "WithdrawalRequestVerifyMessage", Namespace = "Messages")]
	public class JsonWithdrawalRequestVerifyMessage : JsonTextMessage
	{
		[DataMember(Name = "ActionType", IsRequired = true)]
		public TransactionRequestVerifyActionType ActionType { get; set; }

		[DataMember(Name = "WithdrawalRequestId")]
		public long WithdrawalRequestId { get; set; }
	}
}

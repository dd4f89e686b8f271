/*
 * JSON data contract for a broker deposit-request verify message. It carries a required action
 * type and an optional request id, which defaults to 0 when absent.
 */
using System.Runtime.Serialization;
using Common.Domain.ProfileManagement.Messaging.Messages.Broker;

namespace Common.Infrastructure.Server.ProfileManagement.Messaging.Messages.Broker
{
	[DataContract(Name = "DepositRequestVerifyMessage", Namespace = "Messages")]
	public class JsonDepositRequestVerifyMessage : JsonTextMessage
	{
		[DataMember(Name = "ActionType", IsRequired = true)]
		public TransactionRequestVerifyActionType ActionType { get; set; }

		/// <summary>
		/// Not marked as required, so a missing value deserializes as 0.
		/// </summary>
		[DataMember(Name = "WithdrawalRequestId")]
		public long WithdrawalRequestId { get; set; }
	}
}

/*
 * Lists the time-in-force choices an order may carry, numbered 1 to 6 on the wire.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// How long an order stays working.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoTimeInForce
	{
		/// <summary>
		/// No member has the value 0, so default(ProtoTimeInForce) is not a named member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"GOOD_TILL_DATE")]
		GoodTillDate = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"GOOD_TILL_CANCEL")]
		GoodTillCancel = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"IMMEDIATE_OR_CANCEL")]
		ImmediateOrCancel = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"FILL_OR_KILL")]
		FillOrKill = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"GOOD_TILL_TIME")]
		GoodTillTime = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"EXECUTE_AND_ELIMINATE")]
		ExecuteAndEliminate = 6
	}
}

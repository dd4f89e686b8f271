/*
 * Protobuf enum naming nine kinds of action, numbered 1 to 9, on stop loss and take profit
 * protection, orders, pending orders and OCO links. No member is 0, so the type's default value
 * matches none of them. Protobuf serializes the numbers, not the names, so the numbers must stay
 * fixed once peers use them.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoActionType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CREATE_STOP_LOSS_TAKE_PROFIT")]
		ACTION_CREATE_STOP_LOSS_TAKE_PROFIT = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_AMEND_STOP_LOSS_TAKE_PROFIT")]
		ACTION_AMEND_STOP_LOSS_TAKE_PROFIT = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CANCEL_STOP_LOSS_TAKE_PROFIT")]
		ACTION_CANCEL_STOP_LOSS_TAKE_PROFIT = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CREATE_CLOSING_ORDER")]
		ACTION_CREATE_CLOSING_ORDER = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CREATE_ORDER")]
		ACTION_CREATE_ORDER = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CANCEL_PENDING_ORDER")]
		ACTION_CANCEL_PENDING_ORDER = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_AMEND_OPEN_PENDING_ORDER")]
		ACTION_AMEND_OPEN_PENDING_ORDER = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CREATE_OCO_LINK")]
		ACTION_CREATE_OCO_LINK = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_CANCEL_OCO_LINK")]
		ACTION_CANCEL_OCO_LINK = 9
	}
}

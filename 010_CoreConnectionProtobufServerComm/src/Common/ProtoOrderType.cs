/*
 * Lists the order kinds as protobuf enum values numbered 1 to 8, each with the name used on the
 * wire. No member has the value 0, so a field of this type left at its default holds a number none
 * of these names match.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Kind of an order as the trading server knows it.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoOrderType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"MARKET")]
		Market = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LIMIT")]
		Limit = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"STOP")]
		Stop = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"CLOSED")]
		Closed = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"STOP_LIMIT")]
		StopLimit = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"MARKET_RANGE")]
		MarketRange = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"QUOTE")]
		Quote = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"LIMITED_RISK")]
		LimitedRisk = 8
	}
}

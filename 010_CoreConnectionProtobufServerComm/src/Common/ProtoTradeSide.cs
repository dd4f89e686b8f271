namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Direction of an order or position.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoTradeSide
	{
		[global::ProtoBuf.ProtoEnum(Name=@"BUY")]
		Buy = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SELL")]
		Sell = 2
	}
}

namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Which price side triggers a stop order or a stop loss.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoOrderTriggerMethod
	{
		[global::ProtoBuf.ProtoEnum(Name=@"TRADE")]
		Trade = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"OPPOSITE")]
		Opposite = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"DOUBLE_TRADE")]
		DoubleTrade = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"DOUBLE_OPPOSITE")]
		DoubleOpposite = 4
	}
}

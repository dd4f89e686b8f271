namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Timeframe of a price bar in the newer trendbar messages.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoTimeframe
	{
		[global::ProtoBuf.ProtoEnum(Name=@"M_1")]
		M_1 = 1
	}
}

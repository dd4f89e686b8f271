namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Result codes the trading server gives when it refuses a trader authorization.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoResultCode
	{
		[global::ProtoBuf.ProtoEnum(Name=@"CH_ACCESS_TOKEN_INVALID")]
		CH_ACCESS_TOKEN_INVALID = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"CH_REDIRECT")]
		CH_REDIRECT = 2
	}
}

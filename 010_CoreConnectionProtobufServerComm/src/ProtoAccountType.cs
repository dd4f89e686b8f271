/*
 * Protobuf enum of account types. HEDGED is 0, so default(ProtoAccountType) is HEDGED.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoAccountType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"HEDGED")]
		HEDGED = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"NETTED")]
		NETTED = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"SPREAD_BETTING")]
		SPREAD_BETTING = 2
	}
}

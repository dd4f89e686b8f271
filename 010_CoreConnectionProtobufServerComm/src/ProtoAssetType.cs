/*
 * Protobuf enum of asset types numbered 1 to 7, from forex to options. Each ProtoEnum Name matches
 * its member name, and the default value zero matches no member.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoAssetType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_FOREX")]
		PROTO_FOREX = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_METALS")]
		PROTO_METALS = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_INDICES")]
		PROTO_INDICES = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_COMMODITY")]
		PROTO_COMMODITY = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_STOCK")]
		PROTO_STOCK = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_CRYPTO")]
		PROTO_CRYPTO = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_OPTION")]
		PROTO_OPTION = 7
	}
}

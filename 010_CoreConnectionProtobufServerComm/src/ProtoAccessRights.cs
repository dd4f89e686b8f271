/*
 * Defines access right levels as a protobuf-net enum. The integers 0 to 5 go on the wire, and
 * FULL_ACCESS = 0 is also the type's default value.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoAccessRights
	{
		[global::ProtoBuf.ProtoEnum(Name=@"FULL_ACCESS")]
		FULL_ACCESS = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"CLOSE_ONLY")]
		CLOSE_ONLY = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"NO_TRADING")]
		NO_TRADING = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"NO_LOGIN")]
		NO_LOGIN = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"CLOSING")]
		CLOSING = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"READ_ONLY")]
		READ_ONLY = 5
	}
}

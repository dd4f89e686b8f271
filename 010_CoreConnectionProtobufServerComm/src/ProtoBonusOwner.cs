/*
 * Protobuf enum of two bonus owners; MANAGER is 0 and the default.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoBonusOwner
	{
		[global::ProtoBuf.ProtoEnum(Name=@"MANAGER")]
		MANAGER = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"IB")]
		IB = 1
	}
}

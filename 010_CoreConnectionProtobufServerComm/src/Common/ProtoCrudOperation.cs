namespace Core.Connection.Protobuf.Server.Common
{
	/// <summary>
	/// Which change a create, update or delete message reports.
	/// </summary>
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoCrudOperation
	{
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_CREATE")]
		PROTO_CREATE = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_UPDATE")]
		PROTO_UPDATE = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"PROTO_DELETE")]
		PROTO_DELETE = 3
	}
}

/*
 * Protobuf enum of action statuses numbered 1 to 5. No member has the value 0, so
 * default(ProtoActionStatus) is not a named member.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoActionStatus
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_PENDING")]
		ACTION_PENDING = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_STARTED")]
		ACTION_STARTED = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_PASSED")]
		ACTION_PASSED = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_FAILED")]
		ACTION_FAILED = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ACTION_ERROR")]
		ACTION_ERROR = 5
	}
}

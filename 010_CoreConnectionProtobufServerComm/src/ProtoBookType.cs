/*
 * Protobuf enum of the two book types, numbered 1 and 2.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoBookType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"BOOK_A")]
		BOOK_A = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"BOOK_B")]
		BOOK_B = 2
	}
}

/*
 * Protobuf enum that selects all books, book A or book B. Values start at 1, so zero is unnamed.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	[global::ProtoBuf.ProtoContract()]
	public enum ProtoBookRequestType
	{
		[global::ProtoBuf.ProtoEnum(Name=@"ALL_BOOKS_REQUEST")]
		ALL_BOOKS_REQUEST = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"BOOK_A_REQUEST")]
		BOOK_A_REQUEST = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"BOOK_B_REQUEST")]
		BOOK_B_REQUEST = 3
	}
}

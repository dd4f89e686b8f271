/*
 * Declares a public class with no members and no protobuf contract attributes.
 */
namespace Core.Connection.Protobuf.Server.Common
{
	public class ProtoUpdatePriceStreamSymbol
	{
	}
}

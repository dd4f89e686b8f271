using System;

namespace Core.Connection.Protobuf.Common
{
	public class CommonModelMessagesMapModule : IProtobufTypesMapModule
	{
		public Type TryGetProtoTypeFor(uint payloadType)
		{
			return null;
		}
	}
}

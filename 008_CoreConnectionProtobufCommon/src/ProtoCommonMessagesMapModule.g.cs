using System;

namespace Core.Connection.Protobuf.Common
{
	public class CommonMessagesMapModule : IProtobufTypesMapModule
	{
		public Type TryGetProtoTypeFor(uint payloadType)
		{
			if (payloadType == 50)
				return typeof(ProtoErrorRes);

			if (payloadType == 51)
				return typeof(ProtoHeartbeatEvent);

			if (payloadType == 52)
				return typeof(ProtoPingReq);

			if (payloadType == 53)
				return typeof(ProtoPingRes);

			return null;
		}
	}
}

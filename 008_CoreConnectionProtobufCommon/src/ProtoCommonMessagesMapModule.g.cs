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

			if (payloadType == 54)
				return typeof(ProtoRegisterCServerConnectionReq);

			if (payloadType == 55)
				return typeof(ProtoRegisterCServerConnectionRes);

			if (payloadType == 56)
				return typeof(ProtoUnregisterCServerConnectionReq);

			if (payloadType == 57)
				return typeof(ProtoUnregisterCServerConnectionRes);

			if (payloadType == 58)
				return typeof(ProtoRegisterCIDConnectionReq);

			if (payloadType == 59)
				return typeof(ProtoRegisterCIDConnectionRes);

			if (payloadType == 60)
				return typeof(ProtoUnregisterCIDConnectionReq);

			return null;
		}
	}
}

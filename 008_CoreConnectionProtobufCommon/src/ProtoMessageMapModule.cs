/*
 * Resolves only ProtoMessage's own payload type constant to the ProtoMessage type; every other
 * value yields null.
 */
using System;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.Common
{
	public class ProtoMessageMapModule : IProtobufTypesMapModule
	{
		public Type TryGetProtoTypeFor(uint payloadType)
		{
			if (payloadType == ProtoMessage.SelfPayloadType)
				return typeof(ProtoMessage);

			return null;
		}
	}
}

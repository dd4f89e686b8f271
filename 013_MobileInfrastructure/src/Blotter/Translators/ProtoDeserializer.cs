/*
 * Deserializes a byte array into an instance of the requested protobuf type, wrapping the bytes in
 * a MemoryStream for ThreadSafeProtoSerializer.
 */
using System;
using System.IO;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, typeof(IProtoDeserializer))]
	public class ProtoDeserializer : IProtoDeserializer
	{
		public object Deserialize(byte[] bytes, Type targetType)
		{
			return ThreadSafeProtoSerializer.Deserialize(targetType, new MemoryStream(bytes));
		}
	}
}

/*
 * Reads the protobuf version from the attribute on the assembly that defines
 * ProtobufVersionAttribute, and returns "not specified" when none is present.
 */
using System.Linq;
using System.Reflection;
using Common.Domain.Connection;
using Core.Connection.Protobuf.Server.Serialization;

namespace Common.Infrastructure.Connection
{
	internal class ProtobufVersionService : IProtobufVersionService
	{
		public string GetProtobufVersion()
		{
			// SingleOrDefault throws if the assembly carries more than one such attribute.
			ProtobufVersionAttribute protobufVersionAttribute = (from attribute in Assembly.GetAssembly(typeof (ProtobufVersionAttribute)).GetCustomAttributes(typeof (ProtobufVersionAttribute)) select attribute as ProtobufVersionAttribute).SingleOrDefault();
			if (protobufVersionAttribute == null)
			{
				return "not specified";
			}
			return protobufVersionAttribute.ProtobufVersion;
		}
	}
}

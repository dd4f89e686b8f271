/*
 * Binary serialization to and from byte arrays or streams, with a typed byte-array overload.
 */
using System.IO;

namespace Core.Framework.Extension.Serialization
{
	public interface IBinarySerializer
	{
		byte[] Serialize(object content);
		T Deserialize<T>(byte[] serializedContent);
		object Deserialize(byte[] serializedContent);
		void Serialize(Stream stream, object content);
		object Deserialize(Stream stream);
	}
}

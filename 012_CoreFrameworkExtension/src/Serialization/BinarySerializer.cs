/*
 * Converts object graphs to and from bytes with BinaryFormatter, either through an in-memory
 * buffer or directly on a stream the caller supplies. Each call creates its own formatter, so
 * calls share no formatter state through the static Instance.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Core.Framework.Extension.Serialization
{
    public class BinarySerializer : IBinarySerializer
    {
        public static readonly BinarySerializer Instance = new BinarySerializer();

        public byte[] Serialize(object content)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }

            var binaryFormatter = new BinaryFormatter();
            using (var memory = new MemoryStream())
            {
                binaryFormatter.Serialize(memory, content);
                // ToArray copies exactly the bytes written, so the array stays valid after the
                // memory stream is disposed.
                var serialized = memory.ToArray();
                return serialized;
            }
        }

        public T Deserialize<T>(byte[] serializedContent)
        {
            // A payload of a different type fails this cast with InvalidCastException.
            return (T)Deserialize(serializedContent);
        }

        public object Deserialize(byte[] serializedContent)
        {
            var binaryFormatter = new BinaryFormatter();

            using (var memory = new MemoryStream(serializedContent))
            {
                return binaryFormatter.Deserialize(memory);
            }
        }

        public void Serialize(Stream stream, object content)
        {
            var binaryFormatter = new BinaryFormatter();
            // Writes at the stream's current position and leaves the stream open, because the
            // caller owns it.
            binaryFormatter.Serialize(stream, content);
        }

        public object Deserialize(Stream stream)
        {
            var binaryFormatter = new BinaryFormatter();
            // Reads one graph from the current position and leaves the stream open.
            return binaryFormatter.Deserialize(stream);
        }
    }
}

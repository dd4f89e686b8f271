/*
 * Wraps protobuf-net's static Serializer calls so that each serialize or deserialize runs while
 * holding one process-wide lock, so no two calls through this class overlap, whatever the type or
 * stream. The byte-array overloads create and dispose their own MemoryStream inside that lock.
 * Only the non-generic Deserialize catches failures: it logs the leading bytes of a seekable
 * stream and rethrows the original exception.
 */
using System;
using System.IO;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    public class ThreadSafeProtoSerializer
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ThreadSafeProtoSerializer");
        /// <summary>
        /// Shared by every method, so work on unrelated types and streams also waits on each other.
        /// </summary>
        private static readonly object _syncObject = new object();

        public static object Deserialize(Type type, Stream source)
        {
            lock (_syncObject)
            {
                try
                {
                    return Serializer.NonGeneric.Deserialize(type, source);
                }
                catch (Exception ex)
                {
                    // Stays null when the stream cannot be read or rewound, so the log then shows
                    // an empty byte list.
                    string stringOfBytes = null; 
                    if (source.CanRead && source.CanSeek)
                    {
                        // Rewinds to the stream start, not to where deserialization began, and
                        // reads at most 200 bytes; for example, a 50-byte stream logs 50
                        // comma-separated decimal values.
                        source.Position = 0;
                        var winBufferLength = 200;
                        var buffer = new byte[winBufferLength];
                        var read = source.Read(buffer, 0, buffer.Length);
                        stringOfBytes = string.Join(", ", buffer.Take(read));
                    }
                    _logger.Error(ex, string.Format("Deserialize failed. Type: [{0}], {1}: [{2}]", type, nameof(stringOfBytes), stringOfBytes));
                    // A bare throw keeps the original exception and stack trace for the caller.
                    throw;
                }
            }
        }

        public static void Serialize<T>(Stream destination, T instance)
        {
            lock (_syncObject)
            {
                Serializer.Serialize(destination, instance);
            }
        }
        public static void SerializeWithLengthPrefix<T>(Stream destination, T instance, PrefixStyle style)
        {
            lock (_syncObject)
            {
                Serializer.SerializeWithLengthPrefix(destination, instance, style);
            }
        }

        public static T DeserializeWithLengthPrefix<T>(Stream source, PrefixStyle style)
        {
            lock (_syncObject)
            {
                return Serializer.DeserializeWithLengthPrefix<T>(source, style);
            }
        }

        public static T Deserialize<T>(Stream source)
        {
            lock (_syncObject)
            {
                return Serializer.Deserialize<T>(source);
            }
        }

        public static T Deserialize<T>(byte[] data)
        {
            lock (_syncObject)
            {
                using (var dataStream = new MemoryStream(data))
                {
                    return Serializer.Deserialize<T>(dataStream);
                }
            }
        }

        public static byte[] Serialize<T>(T instance)
        {
            lock (_syncObject)
            {
                using (var dataStream = new MemoryStream())
                {
                    Serializer.Serialize(dataStream, instance);
                    // ToArray copies the written bytes out before the using block disposes the
                    // stream.
                    return dataStream.ToArray();
                }
            }
        }
    }
}

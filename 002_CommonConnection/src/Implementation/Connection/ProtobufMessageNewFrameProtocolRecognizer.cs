/*
 * Finds frame boundaries in a stream where each frame starts with a base-128 varint length
 * followed by that many bytes of data. The reported length covers the prefix plus the data.
 */
using System.IO;
using Common.Connection.Connection.Network;
using Core.Framework.Extension.Base128;

namespace Common.Connection.Implementation.Connection
{
    /// <summary>
    /// | Data length (base 128 encoded) : Ui32 | ProtoMessage |
    /// </summary>
    /// <remarks>
    /// | Data length (base 128 encoded) : Ui32 | ProtoMessage |
    /// </remarks>
    internal class ProtobufMessageNewFrameProtocolRecognizer : IIncomingMessageRecognizer
    {
        /// <summary>
        /// Returns false while the prefix, or a second varint that follows it, cannot be read yet.
        /// For example, a one-byte prefix holding 5 gives messageLength 6, and the frame is
        /// complete once at least 6 bytes lie between start and end. The stream position is left
        /// wherever reading stopped.
        /// </summary>
        public bool TryReadMessage(MemoryStream stream, int start, int end, out int messageLength)
        {
            messageLength = 0;
            var length = end - start;

            stream.Seek(start, SeekOrigin.Begin);
            int firstLength;
            int secondLength;

            if (!Base128Helper.TryReadVarInt(stream, out firstLength))
            {
                return false;
            }
            var beginOfFirstSize = (int)stream.Position - start;
            // A negative length, or one whose sum with the prefix size would overflow int, throws
            // InvalidDataException instead of waiting for more bytes.
            if (firstLength < 0 || firstLength > int.MaxValue - beginOfFirstSize)
            {
                throw new InvalidDataException(string.Format("Invalid message length: {0}", firstLength));
            }

            if (!Base128Helper.TryReadVarInt(stream, out secondLength))
            {
                return false;
            }

            messageLength = beginOfFirstSize + firstLength;
            return length >= messageLength;
        }
    }
}

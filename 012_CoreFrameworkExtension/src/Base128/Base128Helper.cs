/*
 * Encodes a non-negative int as variable-length 7-bit groups, lowest group first, with the high
 * bit set on each byte that has more bytes after it, and decodes that form from a stream. For
 * example, 300 encodes as 0xAC 0x02, and reading those bytes back gives 44 + (2 << 7) = 300.
 */
using System;
using System.IO;

namespace Core.Framework.Extension.Base128
{
    public static class Base128Helper
    {
        public static byte[] GetVariantBytes(int value)
        {
            // Value of Int32.MaxValue takes 5 bytes
            // Value of Int64.MaxValue takes 10 bytes
            var output = new byte[10];

            int outputLength = 0;

            // The do-while always emits at least one byte, so 0 encodes as the single byte 0x00.
            do
            {
                int byteValue = value & 0x7f;
                value >>= 7;

                if (value != 0)
                {
                    byteValue |= 0x80;
                }

                output[outputLength++] = (byte) byteValue;

            } while (value != 0);

            var result = new byte[outputLength];
            Buffer.BlockCopy(output, 0, result, 0, outputLength);

            return result;
        }

        /// <summary>
        /// Reads only while Position is below Length, so the stream must report both. Returns
        /// false, leaving the partial value, if the data ends before a byte without the
        /// continuation bit.
        /// </summary>
        public static bool TryReadVarInt(Stream stream, out int value)
        {
            value = 0;
            int bitsRead = 0;
            while (stream.Position < stream.Length)
            {
                int b = stream.ReadByte();

                int part = b & 0x7f;
                value |= part << bitsRead;

                if ((b & 0x80) != 0x80)
                {
                    // No need to read more bytes
                    return true;
                }

                bitsRead += 7;
            }

            return false;
        }
    }
}

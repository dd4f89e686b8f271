// Part of the small stand-in for System.Data.HashFunction.SpookyHash written for this project (see README.md).
using System.Buffers.Binary;
using System.Data.HashFunction.Core;
using System.Data.HashFunction.Core.Utilities.UnifiedData;

namespace System.Data.HashFunction.SpookyHash
{
    /// <summary>
    /// Bob Jenkins' SpookyHash V2 (public domain), 128 bits from two 64-bit seeds; shorter sizes
    /// keep the leading bytes.
    /// </summary>
    internal sealed class SpookyHashV2 : HashFunctionBase, ISpookyHashV2
    {
        private const int NumVars = 12;
        private const int BlockSize = NumVars * 8;
        private const int BufSize = 2 * BlockSize;
        private const ulong Const = 0xdeadbeefdeadbeefUL;

        public SpookyHashV2(SpookyHashConfig config)
        {
            if (config.HashSizeInBits != 32 && config.HashSizeInBits != 64 && config.HashSizeInBits != 128)
                throw new ArgumentOutOfRangeException(nameof(config), "HashSizeInBits must be 32, 64 or 128");

            Config = config;
        }

        public SpookyHashConfig Config { get; }

        public override int HashSizeInBits => Config.HashSizeInBits;

        protected override byte[] ComputeHashInternal(IUnifiedData data, CancellationToken cancellationToken)
        {
            // Unlike the library, which feeds the input through the hash in blocks, this stub
            // reads the whole input into one array before hashing, so the input must fit in
            // memory. The hash comes out the same either way.
            var message = data.ToArray(cancellationToken);
            var hash1 = Config.Seed;
            var hash2 = Config.Seed2;
            Hash128(message, ref hash1, ref hash2);

            var result = new byte[16];
            BinaryPrimitives.WriteUInt64LittleEndian(result.AsSpan(0, 8), hash1);
            BinaryPrimitives.WriteUInt64LittleEndian(result.AsSpan(8, 8), hash2);
            return result.AsSpan(0, HashSizeInBits / 8).ToArray();
        }

        private static void Hash128(byte[] message, ref ulong hash1, ref ulong hash2)
        {
            if (message.Length < BufSize)
            {
                Short(message, ref hash1, ref hash2);
                return;
            }

            var h = new ulong[NumVars];
            h[0] = h[3] = h[6] = h[9] = hash1;
            h[1] = h[4] = h[7] = h[10] = hash2;
            h[2] = h[5] = h[8] = h[11] = Const;

            var data = new ulong[NumVars];
            var wholeBlocksLength = message.Length / BlockSize * BlockSize;
            for (var offset = 0; offset < wholeBlocksLength; offset += BlockSize)
            {
                ReadWords(message, offset, data);
                Mix(data, h);
            }

            // The last partial block is zero-padded and its length goes in the final byte.
            var remainder = message.Length - wholeBlocksLength;
            var buffer = new byte[BlockSize];
            Array.Copy(message, wholeBlocksLength, buffer, 0, remainder);
            buffer[BlockSize - 1] = (byte)remainder;
            ReadWords(buffer, 0, data);
            End(data, h);

            hash1 = h[0];
            hash2 = h[1];
        }

        private static void Short(byte[] message, ref ulong hash1, ref ulong hash2)
        {
            var length = message.Length;
            var remainder = length % 32;
            var a = hash1;
            var b = hash2;
            var c = Const;
            var d = Const;
            var p = 0;

            if (length > 15)
            {
                var end = length / 32 * 32;
                for (; p < end; p += 32)
                {
                    c += Word(message, p);
                    d += Word(message, p + 8);
                    ShortMix(ref a, ref b, ref c, ref d);
                    a += Word(message, p + 16);
                    b += Word(message, p + 24);
                }

                if (remainder >= 16)
                {
                    c += Word(message, p);
                    d += Word(message, p + 8);
                    ShortMix(ref a, ref b, ref c, ref d);
                    p += 16;
                    remainder -= 16;
                }
            }

            d += (ulong)length << 56;
            switch (remainder)
            {
                case 15:
                    d += (ulong)message[p + 14] << 48;
                    goto case 14;
                case 14:
                    d += (ulong)message[p + 13] << 40;
                    goto case 13;
                case 13:
                    d += (ulong)message[p + 12] << 32;
                    goto case 12;
                case 12:
                    d += BinaryPrimitives.ReadUInt32LittleEndian(message.AsSpan(p + 8, 4));
                    c += Word(message, p);
                    break;
                case 11:
                    d += (ulong)message[p + 10] << 16;
                    goto case 10;
                case 10:
                    d += (ulong)message[p + 9] << 8;
                    goto case 9;
                case 9:
                    d += message[p + 8];
                    goto case 8;
                case 8:
                    c += Word(message, p);
                    break;
                case 7:
                    c += (ulong)message[p + 6] << 48;
                    goto case 6;
                case 6:
                    c += (ulong)message[p + 5] << 40;
                    goto case 5;
                case 5:
                    c += (ulong)message[p + 4] << 32;
                    goto case 4;
                case 4:
                    c += BinaryPrimitives.ReadUInt32LittleEndian(message.AsSpan(p, 4));
                    break;
                case 3:
                    c += (ulong)message[p + 2] << 16;
                    goto case 2;
                case 2:
                    c += (ulong)message[p + 1] << 8;
                    goto case 1;
                case 1:
                    c += message[p];
                    break;
                case 0:
                    c += Const;
                    d += Const;
                    break;
            }

            ShortEnd(ref a, ref b, ref c, ref d);
            hash1 = a;
            hash2 = b;
        }

        private static ulong Word(byte[] bytes, int offset) => BinaryPrimitives.ReadUInt64LittleEndian(bytes.AsSpan(offset, 8));

        private static void ReadWords(byte[] bytes, int offset, ulong[] words)
        {
            for (var i = 0; i < NumVars; i++)
                words[i] = Word(bytes, offset + i * 8);
        }

        private static ulong Rot(ulong x, int k) => (x << k) | (x >> (64 - k));

        private static void Mix(ulong[] data, ulong[] s)
        {
            s[0] += data[0]; s[2] ^= s[10]; s[11] ^= s[0]; s[0] = Rot(s[0], 11); s[11] += s[1];
            s[1] += data[1]; s[3] ^= s[11]; s[0] ^= s[1]; s[1] = Rot(s[1], 32); s[0] += s[2];
            s[2] += data[2]; s[4] ^= s[0]; s[1] ^= s[2]; s[2] = Rot(s[2], 43); s[1] += s[3];
            s[3] += data[3]; s[5] ^= s[1]; s[2] ^= s[3]; s[3] = Rot(s[3], 31); s[2] += s[4];
            s[4] += data[4]; s[6] ^= s[2]; s[3] ^= s[4]; s[4] = Rot(s[4], 17); s[3] += s[5];
            s[5] += data[5]; s[7] ^= s[3]; s[4] ^= s[5]; s[5] = Rot(s[5], 28); s[4] += s[6];
            s[6] += data[6]; s[8] ^= s[4]; s[5] ^= s[6]; s[6] = Rot(s[6], 39); s[5] += s[7];
            s[7] += data[7]; s[9] ^= s[5]; s[6] ^= s[7]; s[7] = Rot(s[7], 57); s[6] += s[8];
            s[8] += data[8]; s[10] ^= s[6]; s[7] ^= s[8]; s[8] = Rot(s[8], 55); s[7] += s[9];
            s[9] += data[9]; s[11] ^= s[7]; s[8] ^= s[9]; s[9] = Rot(s[9], 54); s[8] += s[10];
            s[10] += data[10]; s[0] ^= s[8]; s[9] ^= s[10]; s[10] = Rot(s[10], 22); s[9] += s[11];
            s[11] += data[11]; s[1] ^= s[9]; s[10] ^= s[11]; s[11] = Rot(s[11], 46); s[10] += s[0];
        }

        private static void EndPartial(ulong[] h)
        {
            h[11] += h[1]; h[2] ^= h[11]; h[1] = Rot(h[1], 44);
            h[0] += h[2]; h[3] ^= h[0]; h[2] = Rot(h[2], 15);
            h[1] += h[3]; h[4] ^= h[1]; h[3] = Rot(h[3], 34);
            h[2] += h[4]; h[5] ^= h[2]; h[4] = Rot(h[4], 21);
            h[3] += h[5]; h[6] ^= h[3]; h[5] = Rot(h[5], 38);
            h[4] += h[6]; h[7] ^= h[4]; h[6] = Rot(h[6], 33);
            h[5] += h[7]; h[8] ^= h[5]; h[7] = Rot(h[7], 10);
            h[6] += h[8]; h[9] ^= h[6]; h[8] = Rot(h[8], 13);
            h[7] += h[9]; h[10] ^= h[7]; h[9] = Rot(h[9], 38);
            h[8] += h[10]; h[11] ^= h[8]; h[10] = Rot(h[10], 53);
            h[9] += h[11]; h[0] ^= h[9]; h[11] = Rot(h[11], 42);
            h[10] += h[0]; h[1] ^= h[10]; h[0] = Rot(h[0], 54);
        }

        private static void End(ulong[] data, ulong[] h)
        {
            for (var i = 0; i < NumVars; i++)
                h[i] += data[i];

            EndPartial(h);
            EndPartial(h);
            EndPartial(h);
        }

        private static void ShortMix(ref ulong h0, ref ulong h1, ref ulong h2, ref ulong h3)
        {
            h2 = Rot(h2, 50); h2 += h3; h0 ^= h2;
            h3 = Rot(h3, 52); h3 += h0; h1 ^= h3;
            h0 = Rot(h0, 30); h0 += h1; h2 ^= h0;
            h1 = Rot(h1, 41); h1 += h2; h3 ^= h1;
            h2 = Rot(h2, 54); h2 += h3; h0 ^= h2;
            h3 = Rot(h3, 48); h3 += h0; h1 ^= h3;
            h0 = Rot(h0, 38); h0 += h1; h2 ^= h0;
            h1 = Rot(h1, 37); h1 += h2; h3 ^= h1;
            h2 = Rot(h2, 62); h2 += h3; h0 ^= h2;
            h3 = Rot(h3, 34); h3 += h0; h1 ^= h3;
            h0 = Rot(h0, 5); h0 += h1; h2 ^= h0;
            h1 = Rot(h1, 36); h1 += h2; h3 ^= h1;
        }

        private static void ShortEnd(ref ulong h0, ref ulong h1, ref ulong h2, ref ulong h3)
        {
            h3 ^= h2; h2 = Rot(h2, 15); h3 += h2;
            h0 ^= h3; h3 = Rot(h3, 52); h0 += h3;
            h1 ^= h0; h0 = Rot(h0, 26); h1 += h0;
            h2 ^= h1; h1 = Rot(h1, 51); h2 += h1;
            h3 ^= h2; h2 = Rot(h2, 28); h3 += h2;
            h0 ^= h3; h3 = Rot(h3, 9); h0 += h3;
            h1 ^= h0; h0 = Rot(h0, 47); h1 += h0;
            h2 ^= h1; h1 = Rot(h1, 54); h2 += h1;
            h3 ^= h2; h2 = Rot(h2, 32); h3 += h2;
            h0 ^= h3; h3 = Rot(h3, 25); h0 += h3;
            h1 ^= h0; h0 = Rot(h0, 63); h1 += h0;
        }
    }
}

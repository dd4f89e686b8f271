using System;
using System.Linq;
using System.Data.HashFunction.SpookyHash;
using Xunit;

namespace Client.Tests.HashFunction
{
    /// <summary>
    /// The SpookyHash stand-in against the algorithm's published check values (message bytes
    /// i + 128, seeds 0).
    /// </summary>
    public class SpookyHashTests
    {
        [Fact]
        public void EmptyMessage_Gives_TheReferenceHash()
        {
            var hash = SpookyHashV2Factory.Instance.Create(new SpookyHashConfig { HashSizeInBits = 64 });

            Assert.Equal(0x232706fc6bf50919UL, BitConverter.ToUInt64(hash.ComputeHash(Array.Empty<byte>()).Hash, 0));
        }

        [Theory]
        [InlineData(1, 0x70de1d26u)]
        [InlineData(4, 0x8223b279u)]
        [InlineData(7, 0xf9f1a233u)]
        public void ShortMessages_Give_TheReference32BitHashes(int length, uint expected)
        {
            var hash = SpookyHashV2Factory.Instance.Create(new SpookyHashConfig { HashSizeInBits = 32 });
            var message = Enumerable.Range(0, length).Select(i => (byte)(i + 128)).ToArray();

            Assert.Equal(expected, BitConverter.ToUInt32(hash.ComputeHash(message).Hash, 0));
        }

        [Fact]
        public void SixtyFourBitHash_IsTheLowHalfOfTheHundredTwentyEightBitOne_AlsoPastTheShortPath()
        {
            var message = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
            var hash64 = SpookyHashV2Factory.Instance.Create(new SpookyHashConfig { HashSizeInBits = 64 }).ComputeHash(message).Hash;
            var hash128 = SpookyHashV2Factory.Instance.Create().ComputeHash(message).Hash;

            Assert.Equal(hash128.Take(8), hash64);
            Assert.Equal(16, hash128.Length);
        }
    }
}

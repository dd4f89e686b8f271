// Part of the small stand-in for System.Data.HashFunction.SpookyHash written for this project (see README.md).
namespace System.Data.HashFunction.SpookyHash
{
    /// <summary>
    /// Hash size (32, 64 or 128 bits) and the two 64-bit seeds.
    /// </summary>
    public class SpookyHashConfig
    {
        public int HashSizeInBits { get; set; } = 128;

        public ulong Seed { get; set; }

        public ulong Seed2 { get; set; }

        public SpookyHashConfig Clone() => new SpookyHashConfig { HashSizeInBits = HashSizeInBits, Seed = Seed, Seed2 = Seed2 };
    }
}

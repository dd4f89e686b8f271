// Part of the small stand-in for System.Data.HashFunction.SpookyHash written for this project (see README.md).
namespace System.Data.HashFunction.SpookyHash
{
    public sealed class SpookyHashV2Factory
    {
        public static SpookyHashV2Factory Instance { get; } = new SpookyHashV2Factory();

        private SpookyHashV2Factory()
        {
        }

        public ISpookyHashV2 Create() => Create(new SpookyHashConfig());

        /// <summary>
        /// The configuration is copied, so later changes to it do not reach the hash.
        /// </summary>
        public ISpookyHashV2 Create(SpookyHashConfig config)
        {
            if (config == null)
                throw new ArgumentNullException(nameof(config));

            return new SpookyHashV2(config.Clone());
        }
    }
}

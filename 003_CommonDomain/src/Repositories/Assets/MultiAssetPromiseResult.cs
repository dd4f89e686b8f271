using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    /// <summary>
    /// The assets that were asked for, or a failure without any.
    /// </summary>
    public class MultiAssetPromiseResult : PromiseResult
    {
        public MultiAssetPromiseResult(bool succeed) : base(succeed)
        {
            Assets = new IAsset[0];
        }

        public MultiAssetPromiseResult(IAsset[] assets) : base(true)
        {
            Assets = assets;
        }

        public IAsset[] Assets { get; }
    }
}

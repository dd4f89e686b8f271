using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    /// <summary>
    /// The asset that was asked for, or a failure without one.
    /// </summary>
    public class AssetPromiseResult : PromiseResult
    {
        public AssetPromiseResult(bool succeed) : base(succeed)
        {
        }

        public AssetPromiseResult(IAsset asset) : base(true)
        {
            Asset = asset;
        }

        public IAsset Asset { get; }
    }
}

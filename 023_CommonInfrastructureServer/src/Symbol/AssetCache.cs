/*
 * Stores assets reachable by either AssetId or Name, with both keys read from the asset itself.
 */
using Common.Domain.Symbols;
using Core.Framework.Extension.Collections;

namespace Common.Infrastructure.Server.Symbol
{
    public class AssetCache : TwoKeyDictionary<long, string, IAsset>
    {
        public AssetCache() : base(a => a.AssetId, a => a.Name)
        {
        }
    }
}

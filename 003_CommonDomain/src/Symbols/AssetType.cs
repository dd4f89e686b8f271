/*
 * Kinds of asset, from currencies and metals to crypto and options.
 */
namespace Common.Domain.Symbols
{
    public enum AssetType
    {
        Currency,
        Metals,
        Indices,
        Commodity,
        Stock,
        Strategies,
        Crypto,
        Other,
        Option
    }
}

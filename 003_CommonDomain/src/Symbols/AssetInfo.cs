namespace Common.Domain.Symbols
{
    /// <summary>
    /// How amounts in an asset are shown: its display name and number of decimal digits.
    /// </summary>
    public class AssetInfo
    {
        public AssetInfo(long assetId, string displayName, int digits)
        {
            AssetId = assetId;
            DisplayName = displayName;
            Digits = digits;
        }

        public long AssetId { get; }

        public string DisplayName { get; }

        public int Digits { get; }
    }
}

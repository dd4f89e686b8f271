/*
 * Describes one asset and lets its data be replaced in place, so holders of the same instance see
 * the new values. UpdateFrom copies every field from another instance and then raises Updated
 * once. AssetId and DisplayName are read through Info, so they follow whichever Info was last
 * copied.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A currency, metal, index or other asset; updated in place, raising Updated after each update.
    /// </summary>
    public class Asset : IAsset
    {
        private const string JpyName = "JPY";

        public Asset(AssetInfo info, string name, string description, AssetType assetType, bool isDepositAsset,
            bool isDepositable, bool isMajor)
        {
            Info = info;
            Name = name;
            Description = description;
            AssetType = assetType;
            IsDepositAsset = isDepositAsset;
            IsDepositable = isDepositable;
            IsMajor = isMajor;
        }

        /// <summary>
        /// Derived from Info, so it changes when UpdateFrom brings a different Info.
        /// </summary>
        public long AssetId => Info.AssetId;

        public string Name { get; private set; }

        public string Description { get; private set; }

        public AssetType AssetType { get; private set; }

        public bool IsDepositAsset { get; private set; }

        public bool IsDepositable { get; private set; }

        public string DisplayName => Info.DisplayName;

        public bool IsMajor { get; private set; }

        public AssetInfo Info { get; private set; }

        public event Action Updated;

        /// <summary>
        /// JPY amounts are shown without fractional digits.
        /// </summary>
        public static bool IsJPY(string assetName)
        {
            // An ordinal, case-sensitive comparison: "JPY" matches, while "jpy" and null do not.
            return assetName == JpyName;
        }

        public void UpdateFrom(Asset other)
        {
            // Every field is assigned before Updated is raised, so handlers never see a
            // half-updated asset. Info is taken by reference or value exactly as AssetInfo defines
            // it.
            Info = other.Info;
            Name = other.Name;
            Description = other.Description;
            AssetType = other.AssetType;
            IsDepositAsset = other.IsDepositAsset;
            IsDepositable = other.IsDepositable;
            IsMajor = other.IsMajor;
            Updated.Raise();
        }

        /// <summary>
        /// Returns the name; this may be null if Name was given as null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

/*
 * Keeps a category's display settings in one mutable object. UpdateFrom copies another category's
 * values into it, so existing references see them. Id never changes after construction.
 */
using System;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A display group of symbols inside one asset class; updated in place, raising Updated after
    /// each update.
    /// </summary>
    public class SymbolCategory : ISymbolCategory
    {
        public SymbolCategory(long id, IAssetClass assetClass)
        {
            Id = id;
            AssetClass = assetClass;
        }

        public long Id { get; }

        public IAssetClass AssetClass { get; private set; }

        /// <summary>
        /// Plain setters raise no event; only UpdateFrom notifies.
        /// </summary>
        public Color Color { get; set; }

        public bool Expanded { get; set; }

        public bool IsDefault { get; set; }

        public string Name { get; set; }

        public int SortingNumber { get; set; }

        public bool IsDomEnabled { get; set; }

        public event Action Updated;

        /// <summary>
        /// Copies everything but Id, and raises Updated even when no value differs.
        /// </summary>
        public void UpdateFrom(ISymbolCategory other)
        {
            AssetClass = other.AssetClass;
            Color = other.Color;
            Expanded = other.Expanded;
            IsDefault = other.IsDefault;
            Name = other.Name;
            SortingNumber = other.SortingNumber;
            IsDomEnabled = other.IsDomEnabled;
            Updated.Raise();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

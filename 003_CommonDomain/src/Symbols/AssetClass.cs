using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A group of symbols sharing commission type, session and lot-based trading; updated in
    /// place, raising Updated after each update.
    /// </summary>
    public class AssetClass : IAssetClass
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public decimal SortingNumber { get; set; }

        public string SortingName => Name;

        public bool TradeInLots { get; set; }

        public CommissionType CommissionType { get; set; }

        public int SessionId { get; set; }

        public event Action Updated;

        public void UpdateFrom(IAssetClass other)
        {
            Name = other.Name;
            SortingNumber = other.SortingNumber;
            TradeInLots = other.TradeInLots;
            CommissionType = other.CommissionType;
            SessionId = other.SessionId;
            Updated.Raise();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}

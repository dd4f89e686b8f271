/*
 * Holds both sides of a deal's offset relation, the offsets it was offset by and the offsets it is
 * offsetting, and sums the volume of each side once at construction. An empty array gives a total
 * of zero.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;

namespace Common.Domain.Deals {
    public class DealOffsets : IDealOffsets {
        public DealOffsets([NotNull] IOffset[] offsetsBy, [NotNull] IOffset[] offsetting) {
            OffsetBy = offsetsBy;
            Offsetting = offsetting;
            
            TotalOffsetsByVolume = GetTotalVolume(OffsetBy);
            TotalOffsetingVolume = GetTotalVolume(Offsetting);
        }

        public IOffset[] OffsetBy { get; }
        public IOffset[] Offsetting { get; }


        public decimal TotalOffsetsByVolume { get; }
        public decimal TotalOffsetingVolume { get; }
        
        private static decimal GetTotalVolume([NotNull] IEnumerable<IOffset> offsets) => offsets.Sum(offset => offset.Volume);
    }
}

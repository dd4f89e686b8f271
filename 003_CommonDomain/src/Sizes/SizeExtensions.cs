/*
 * Abs returns a new size with the absolute stake or volume, keeping kind and lot size; volume -500
 * with lot size 100 becomes volume 500 with lot size 100.
 */
namespace Common.Domain.Sizes
{
    using System;

    public static class SizeExtensions
    {
        public static Size Abs(this Size size)
        {
            switch (size.Kind)
            {
                case DomainSizeKind.Stake:
                    return Size.FromStake(Math.Abs(size.Stake));
                default:
                    return Size.FromVolume(Math.Abs(size.Volume), size.LotSize);
            }
        }
    }
}

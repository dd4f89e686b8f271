/*
 * Converts a blotter size into a domain Size, choosing the conversion by the concrete size type.
 */
using System;
using Common.Domain.Sizes;

namespace Mobile.Domain.Blotter.Events
{
    public static class BlotterSizeExtensions
    {
        /// <summary>
        /// Volume sizes use lotSize, stake sizes ignore it, and any other IBlotterSize
        /// implementation throws InvalidOperationException.
        /// </summary>
        public static Size ToDomainSize(this IBlotterSize blotterSize, decimal lotSize)
        {
            if (blotterSize is ContractForDifferenceBlotterSize cfd)
            {
                return Size.FromVolume(cfd.Volume, lotSize: lotSize);
            }
            else if (blotterSize is SpreadBettingBlotterSize sb)
            {
                return Size.FromStake(stake: sb.Stake);
            }
            else
            {
                throw new InvalidOperationException("unachievable line");
            }
        }
    }
}

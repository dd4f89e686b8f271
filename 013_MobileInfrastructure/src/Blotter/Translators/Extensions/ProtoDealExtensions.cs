/*
 * Maps a deal to a blotter size: spread-betting deals use Stake, and others use FilledVolume with
 * MeasurementUnits, each converted from cents.
 */
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Translators.Extensions
{
    public static class ProtoDealExtensions
    {
        public static IBlotterSize ToBlotterSize(this ProtoDeal protoDeal)
        {
            if (protoDeal.SpreadBetting)
            {
                // MeasurementUnits is not carried for spread bets.
                return new SpreadBettingBlotterSize(protoDeal.Stake.ToMoneyFromCents());
            }

            return new ContractForDifferenceBlotterSize(protoDeal.FilledVolume.ToMoneyFromCents(), protoDeal.MeasurementUnits);
        }
    }
}

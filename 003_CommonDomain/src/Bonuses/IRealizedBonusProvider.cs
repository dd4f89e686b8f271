/*
 * Computes the realized bonus on each call and signals when it changes.
 */
using System;

namespace Common.Domain.Bonuses
{
    public interface IRealizedBonusProvider
    {
        decimal CalculateRealizedBonus();

        event Action RealizedBonusChanged;
    }
}

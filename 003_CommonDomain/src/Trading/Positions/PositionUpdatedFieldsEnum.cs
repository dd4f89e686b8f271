/*
 * Bit flags naming changed position fields. The powers of two combine, so Volume|StopLoss equals
 * 6.
 */
using System;

namespace Common.Domain.Trading.Positions
{
    [Flags]
    public enum PositionUpdatedFieldsEnum
    {
        None = 0,
        TradeSide = 1,
        Volume = 2,
        StopLoss = 4,
        TakeProfit = 8,
        EntryPrice = 16
    }
}

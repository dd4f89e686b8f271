/*
 * Exposes one symbol's trading settings as get-only properties, beside four methods that normalize
 * a volume or convert between volumes in units and quantities; all the arithmetic is left to the
 * implementation.
 */
using dorlaTor.API.Collections;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// The trading settings of one symbol.
    /// </summary>
    public interface SymbolInfo
    {
        long Id { get; }

        string Name { get; }

        string Description { get; }

        double PipSize { get; }

        int Digits { get; }

        double TickSize { get; }

        double VolumeInUnitsMin { get; }

        double VolumeInUnitsMax { get; }

        double VolumeInUnitsStep { get; }

        double PipValue { get; }

        double TickValue { get; }

        long LotSize { get; }

        IReadonlyList<LeverageTier> DynamicLeverage { get; }

        MarketHours MarketHours { get; }

        double NormalizeVolumeInUnits(double volume);

        /// <summary>
        /// Same as the overload above but with an explicit RoundingMode; the single-argument form
        /// leaves the choice of rounding to the implementation.
        /// </summary>
        double NormalizeVolumeInUnits(double volume, RoundingMode roundingMode);

        double QuantityToVolumeInUnits(double quantity);

        double VolumeInUnitsToQuantity(double volume);
    }
}

/*
 * Builds the preset size choices offered for a symbol. It picks the ounce or general preset list
 * and filters it against the volume constraints with GetAllowedVolumes. It then makes sure the
 * list has at least one entry and reaches the maximum, converts volumes to lot quantities, trims
 * to the limit and wraps each value in the type that matches the trading mode. Both public
 * overloads run the same static pipeline, and the overload without a delta passes null. The order
 * of steps matters, because the maximum check reads the last element.
 */
namespace Common.ViewModels.Orders.Volume
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Common.Domain.Extensions;
    using Common.Domain.Symbols;
    using Common.ViewModels.Services.AssetClass;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    [Export(InstanceKind.Single, typeof(IPredefinedVolumeValuesFactory))]
    public partial class PredefinedVolumeValuesFactory : IPredefinedVolumeValuesFactory
    {
        public virtual IPredefinedValue[] CreatePredefinedValues(ISymbol symbol, PredefinedSizeValues predefinedSizeValues, int? volumesLimit, AssetClassTradingMode tradingMode, IVolumeConstraints volumeConstraints)
        {
            return InternalCreatePredefinedValues(symbol, predefinedSizeValues, volumesLimit, tradingMode, volumeConstraints, null);
        }

        public virtual IPredefinedValue[] CreatePredefinedValues(ISymbol symbol, PredefinedSizeValues predefinedSizeValues, int? volumesLimit, AssetClassTradingMode tradingMode, IVolumeConstraints volumeConstraints, decimal? volumeDelta)
        {
            return InternalCreatePredefinedValues(symbol, predefinedSizeValues, volumesLimit, tradingMode, volumeConstraints, volumeDelta);
        }

        private static IPredefinedValue[] InternalCreatePredefinedValues(ISymbol symbol, PredefinedSizeValues predefinedSizeValues, int? volumesLimit, AssetClassTradingMode tradingMode, IVolumeConstraints volumeConstraints, decimal? volumeDelta)
        {
            // A fixed volume with a delta gives no presets. For example, Min = Max = 5 with delta
            // 0 returns an empty array, while the same constraints with a null delta continue
            // through the pipeline.
            if (volumeConstraints.Min == volumeConstraints.Max && volumeDelta != null)
            {
                return new IPredefinedValue[0];
            }

            IEnumerable<decimal> volumesFromPredefinedValues = GetVolumesFromPredefinedValues(symbol, predefinedSizeValues);
            decimal lotSize = volumeConstraints.LotSize;
            decimal[] allowedVolumes = GetAllowedVolumes(volumeConstraints, volumeDelta, volumesFromPredefinedValues);
            // This must run before the maximum check, which calls Last() and would throw on an
            // empty array. The fallback entry is Min plus the delta, with a null delta counted as
            // 0.
            allowedVolumes = AddMinVolumeToAllowedVolumesIfItIsEmpty(volumeConstraints, volumeDelta, allowedVolumes);
            allowedVolumes = TryToAddMaxVolumeToAllowedVolumes(volumeConstraints, volumeDelta, allowedVolumes);
            // Volumes are divided by LotSize, so 100000 with a lot size of 100000 becomes 1. A
            // LotSize of zero throws DivideByZeroException.
            decimal[] allowedQuantity = CalculateAllowedQuantity(allowedVolumes, lotSize);
            // Keeps only the last volumesLimit entries. For example, 10 values with a limit of 4
            // skip 6 and keep the final 4. A null limit, or an array no longer than the limit, is
            // kept whole.
            allowedQuantity = SkipAllowedQuantityByVolumesLimit(volumesLimit, allowedQuantity);

            switch (tradingMode)
            {
                case AssetClassTradingMode.FakeSpreadBetting:
                    return allowedQuantity.SelectArray(value => (IPredefinedValue)new PredefinedFakeStake(value));
                case AssetClassTradingMode.Lots:
                    return allowedQuantity.SelectArray(value => (IPredefinedValue)new PredefinedQuantity(value));
                case AssetClassTradingMode.Units:
                    // Units mode turns each lot quantity back into a volume for the symbol with
                    // ToVolume and attaches the symbol's measurement units.
                    return allowedQuantity.SelectArray(value => (IPredefinedValue)new PredefinedVolume(value.ToVolume(symbol), symbol.MeasurementUnits));
                default:
                    // Any trading mode other than the three handled ones ends the call with an
                    // ArgumentException.
                    throw new ArgumentException($"Unknown value: {tradingMode}", nameof(tradingMode));
            }
        }

        private static decimal[] SkipAllowedQuantityByVolumesLimit(int? volumesLimit, decimal[] allowedQuantity)
        {
            if (volumesLimit != null && allowedQuantity.Length > volumesLimit)
            {
                allowedQuantity = allowedQuantity.Skip(allowedQuantity.Length - volumesLimit.Value).ToArray();
            }
            return allowedQuantity;
        }

        private static decimal[] CalculateAllowedQuantity(decimal[] allowedVolumes, decimal lotSize)
        {
            allowedVolumes = allowedVolumes.Select(volume => volume / lotSize).ToArray();
            return allowedVolumes;
        }

        private static decimal[] TryToAddMaxVolumeToAllowedVolumes(IVolumeConstraints volumeConstraints, decimal? volumeDelta, decimal[] allowedVolumes)
        {
            decimal maxVolume = CalculateMaxQuantity(volumeConstraints, volumeDelta);
            // The maximum is appended only when it exceeds the current last entry, so it never
            // duplicates or precedes a larger preset.
            if (allowedVolumes.Last() < maxVolume)
            {
                allowedVolumes = allowedVolumes.Concat(new[] { maxVolume }).ToArray();
            }
            return allowedVolumes;
        }

        private static decimal[] AddMinVolumeToAllowedVolumesIfItIsEmpty(IVolumeConstraints volumeConstraints, decimal? volumeDelta, decimal[] allowedVolumes)
        {
            if (allowedVolumes.IsEmpty())
            {
                allowedVolumes = allowedVolumes.Concat(new[] { volumeConstraints.Min + volumeDelta.GetValueOrDefault() }).ToArray();
            }
            return allowedVolumes;
        }

        private static IEnumerable<decimal> GetVolumesFromPredefinedValues(ISymbol symbol, PredefinedSizeValues predefinedSizeValues)
        {
            // The match is a case-insensitive substring test, so "OZ" and "troy oz" both select
            // the ounce list.
            return symbol.MeasurementUnits.ToLower().Contains("oz") ? predefinedSizeValues.OzVolumes : predefinedSizeValues.Volumes;
        }

        private static decimal UpdateQuantities(decimal quantity, decimal? volumeDelta)
        {
            return quantity + volumeDelta.GetValueOrDefault();
        }

        private static decimal CalculateMaxQuantity(IVolumeConstraints volumeConstraints, decimal? volumeDelta)
        {
            // With a null delta this returns Max exactly (Max - Step + Step). With Max = 100, Step
            // = 1 and a delta of 10, it gives 100 - 1 + 10 = 109.
            return volumeConstraints.Max - volumeConstraints.Step + (volumeDelta ?? volumeConstraints.Step);
        }
    }
}

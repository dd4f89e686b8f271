/*
 * Holds the immutable trading settings of one symbol, built by SmallSymbolInfoController from
 * received data. It converts between lots and units using PreciseLotSize and hands min, max and
 * step to the shared Volumes helper for normalization. SmallSymbol forwards its settings and
 * conversions here.
 */
using dorlaTor.API;
using dorlaTor.API.Collections;
using dorlaTor.API.Internals;
using Common.Domain.Extensions;
using Mobile.CrossDomain.Symbols;
using System;
using System.Collections.Generic;
using LeverageTier = dorlaTor.API.Internals.LeverageTier;
using MarketHours = dorlaTor.API.Internals.MarketHours;

namespace Mobile.CrossDomain.SymbolsApi
{
    public class SmallSymbolInfo : ISmallSymbolInfo
    {
        public SmallSymbolInfo(
            long id, 
            string name, 
            string description, 
            double lotSize,
            double tickValue,
            double tickSize,
            double pipValue,
            double pipSize,
            int digits,
            int pipPosition,
            double volumeInUnitsMin,
            double volumeInUnitsMax,
            double volumeInUnitsStep,
            IReadonlyList<LeverageTier> dynamicLeverage,
            MarketHours marketHours,
            IEnumerable<TimeSpanInterval> tradingIntervals,
            TimeSpan timeTableBaseUtcOffset)
        {
            Id = id;
            Name = name;
            Description = description;
            PreciseLotSize = lotSize;
            TickValue = tickValue;
            TickSize = tickSize;
            PipValue = pipValue;
            PipSize = pipSize;
            Digits = digits;
            PipPosition = pipPosition;
            VolumeInUnitsStep = volumeInUnitsStep;
            VolumeInUnitsMax = volumeInUnitsMax;
            VolumeInUnitsMin = volumeInUnitsMin;
            DynamicLeverage = dynamicLeverage;
            MarketHours = marketHours;
            TradingIntervals = tradingIntervals;
            TimeTableBaseUtcOffset = timeTableBaseUtcOffset;
        }

        public long Id { get; }
        public string Name { get; }
        public string Description { get; }
        public int PipPosition { get; }
        /// <summary>
        /// Truncates toward zero: 100000.0 stays 100000, while a fractional lot size such as 0.5
        /// becomes 0. For this reason the conversions use PreciseLotSize instead.
        /// </summary>
        public long LotSize => (long) PreciseLotSize;
        public IEnumerable<TimeSpanInterval> TradingIntervals { get; }
        public TimeSpan TimeTableBaseUtcOffset { get; }
        public double PreciseLotSize { get; }
        public double TickValue { get; }
        public double TickSize { get; }
        public double PipValue { get; }
        public double PipSize { get; }
        public int Digits { get; }
        public double VolumeInUnitsStep { get; }
        public double VolumeInUnitsMax { get; }
        public double VolumeInUnitsMin { get; }
        public IReadonlyList<LeverageTier> DynamicLeverage { get; }
        public MarketHours MarketHours { get; }

        public double NormalizeVolumeInUnits(double volume)
        {
            // Defaults to rounding to the nearest step.
            return NormalizeVolumeInUnits(volume, RoundingMode.ToNearest);
        }


        public double NormalizeVolumeInUnits(double volume, RoundingMode roundingMode)
        {
            return Volumes.NormalizeVolume(volume, VolumeInUnitsMin, VolumeInUnitsMax, VolumeInUnitsStep, roundingMode);
        }

        public double QuantityToVolumeInUnits(double quantity)
        {
            // With PreciseLotSize 100000, a quantity of 0.01 lots gives 1000 units.
            return quantity * PreciseLotSize;
        }

        public double VolumeInUnitsToQuantity(double volume)
        {
            // Inverse of QuantityToVolumeInUnits: 1000 units over a 100000 lot size gives 0.01.
            // Because this is double division, a lot size of 0 yields infinity or NaN and does not
            // throw.
            return volume / PreciseLotSize;
        }
    }
}

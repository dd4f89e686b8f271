/*
 * A serializable bag of settable properties with no constructor or checks, so every member starts
 * at its default until the sender fills it.
 */
using Mobile.CrossDomain.Messages.ToSmallDomain.Symbol;
using System;

namespace Mobile.CrossDomain.Messages.SymbolsApi
{
    /// <summary>
    /// The trading settings of one symbol.
    /// </summary>
    [Serializable]
    public class SymbolInfoData
    {
        public long Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public double LotSize { get; set; }

        public double TickValue { get; set; }

        public double TickSize { get; set; }

        public double PipValue { get; set; }

        public double PipSize { get; set; }

        public int Digits { get; set; }

        public int PipPosition { get; set; }

        /// <summary>
        /// The volume minimum, maximum and step are stored as given; nothing here checks that they
        /// agree with each other.
        /// </summary>
        public double VolumeInUnitsMin { get; set; }

        public double VolumeInUnitsMax { get; set; }

        public double VolumeInUnitsStep { get; set; }

        /// <summary>
        /// DynamicLeverage lists LeverageTierData entries and TradingSessions holds
        /// TradingSessionData; both stay null unless they are set.
        /// </summary>
        public LeverageTierData[] DynamicLeverage { get; set; }

        public TradingSessionData TradingSessions { get; set; }
    }
}

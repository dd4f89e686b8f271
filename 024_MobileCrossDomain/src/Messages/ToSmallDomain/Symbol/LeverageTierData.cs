using System;

namespace Mobile.CrossDomain.Messages.ToSmallDomain.Symbol
{
    /// <summary>
    /// One tier of a symbol's dynamic leverage.
    /// </summary>
    [Serializable]
    public class LeverageTierData
    {
        public double Volume { get; set; }

        public double Leverage { get; set; }
    }
}

using System;

namespace Mobile.CrossDomain.Symbols
{
    /// <summary>
    /// One tier of dynamic leverage: the leverage that applies up to Volume.
    /// </summary>
    [Serializable]
    public class LeverageTier : dorlaTor.API.Internals.LeverageTier
    {
        public LeverageTier(double volume, double leverage)
        {
            Volume = volume;
            Leverage = leverage;
        }

        public double Volume { get; }

        public double Leverage { get; }
    }
}

using System;
using Core.Container.Attributes;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// A point is the smallest price step (10 to the minus Digits) and a pip is PipSize, so one pip
    /// holds 10 to the PointDigits points; for example 15 points with 1 point digit are 1.5 pips.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IPointsToPipsConverter))]
    public class PointsToPipsConverter : IPointsToPipsConverter
    {
        public decimal PointsToPips(DigitsInfo digitsInfo, decimal points)
        {
            return points / PointsInPip(digitsInfo);
        }

        public decimal PipsToPoints(DigitsInfo digitsInfo, decimal pips)
        {
            return pips * PointsInPip(digitsInfo);
        }

        private static decimal PointsInPip(DigitsInfo digitsInfo)
        {
            return (decimal)Math.Pow(10, digitsInfo.PointDigits);
        }
    }
}

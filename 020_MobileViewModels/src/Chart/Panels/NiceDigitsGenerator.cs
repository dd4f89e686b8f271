/*
 * Picks chart grid-line values. GetNiceStepSize rounds a requested spacing to the nearest value in
 * a 1, 2, 2.5, 5 times power-of-ten series starting at 10^-scalePrecision, and
 * GenerateGridLinePrices lists multiples of that step within the range. An equal or inverted
 * range, or an infinite step, yields just the minimum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Chart.Panels
{
    public static class NiceDigitsGenerator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("NiceDigitsGenerator");

        public static double[] GetLines(double optimalStep, double minValue, double maxValue, int scalePrecision)
        {
            if (Math.Abs(minValue - maxValue) < double.Epsilon)
            {
                return new[] { minValue };
            }

            if (minValue > maxValue)
            {
                _logger.Info("Min price: {0}. Max price: {1}.", minValue, maxValue);
                _logger.Warn("Max price must be greater than Min price.");
                return new[] { minValue };
            }

            if (double.IsInfinity(optimalStep))
            {
                _logger.Warn("OptimalStep can not be Infinity");
                return new[] { minValue };
            }

            var NiceStepSize = GetNiceStepSize(optimalStep, scalePrecision);

            return GenerateGridLinePrices(minValue, maxValue, NiceStepSize, scalePrecision).ToArray();
        }

        private static IEnumerable<double> GenerateGridLinePrices(double minValue, double maxValue, double stepSize, int scalePrecision)
        {
            // Aligns the first line up to a step multiple. For example, with min 1.23, step 0.25
            // and max 1.9, ceiling(4.92)=5 gives 1.25, then 1.5 and 1.75; rounding each sum to
            // scalePrecision keeps floating-point drift from building up.
            minValue = Math.Ceiling(minValue / stepSize) * stepSize;

            for (var current = minValue; current <= maxValue; current = Math.Round(stepSize + current, scalePrecision))
            {
                yield return current;
            }
        }

        public static double GetNiceStepSize(double optimalStep, int scalePrecision)
        {
            var previousDigit = 0.0;

            foreach (var niceDigit in GetNiceDigits(scalePrecision))
            {
                if (niceDigit > optimalStep)
                {
                    // Keeps the neighbour that is closer by ratio. For example, with optimal 0.3
                    // at precision 2, 0.3/0.25=1.2 is not above 0.5/0.3≈1.67, so 0.25 wins. With
                    // no previous digit the division gives infinity, so the first digit is
                    // returned.
                    return optimalStep / previousDigit > niceDigit / optimalStep ? niceDigit : previousDigit;
                }

                previousDigit = niceDigit;
            }

            throw new Exception("Steps are finished!");
        }

        private static IEnumerable<double> GetNiceDigits(int scalePrecision)
        {
            var step = Math.Pow(10, -scalePrecision);
            // The first decade skips 2.5, so no step has more decimals than scalePrecision.
            var lastDigit = true;

            while (true)
            {
                yield return step;
                yield return step * 2;
                if (!lastDigit)
                {
                    yield return step * 2.5;
                }

                yield return step * 5;
                lastDigit = false;
                step *= 10;
            }
        }
    }
}

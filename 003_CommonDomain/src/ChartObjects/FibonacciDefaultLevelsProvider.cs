using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.ChartObjects
{
    /// <summary>
    /// The levels new Fibonacci retracement drawings start with, in order, all shown. The same
    /// ratios the 3.2.2 storage migration gives older drawings.
    /// </summary>
    public static class FibonacciDefaultLevelsProvider
    {
        private static readonly double[] _ratios =
        {
            0,
            .114,
            .236,
            .382,
            .50,
            .618,
            .707,
            .764,
            .886,
            1.00,
            1.128,
            1.236,
            1.27,
            1.382,
            1.5,
            1.618,
            1.764,
            2.618
        };

        public static IReadOnlyList<FibonacciDefaultLevel> Levels { get; } =
            _ratios.Select(ratio => new FibonacciDefaultLevel(ratio, true)).ToArray();
    }
}

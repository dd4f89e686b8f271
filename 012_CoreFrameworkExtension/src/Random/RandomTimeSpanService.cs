/*
 * Picks a random TimeSpan between two bounds by drawing a tick count with the long overload of
 * IRandomNumbersService and converting that count back to a TimeSpan.
 */
using System;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Random
{
    [Export(InstanceKind.Single, typeof(IRandomTimeSpanService))]
    public class RandomTimeSpanService : IRandomTimeSpanService
    {
        private readonly IRandomNumbersService _randomNumbersService;

        public RandomTimeSpanService(IRandomNumbersService randomNumbersService)
        {
            _randomNumbersService = randomNumbersService;
        }

        public TimeSpan GetTimeSpanInclusive(TimeSpan from, TimeSpan to)
        {
            // Ticks are 100 ns units, so bounds of 1 s and 2 s draw from 10,000,000 to 20,000,000
            // ticks.
            return TimeSpan.FromTicks(_randomNumbersService.GetNumberInclusive(from.Ticks, to.Ticks));
        }
    }
}

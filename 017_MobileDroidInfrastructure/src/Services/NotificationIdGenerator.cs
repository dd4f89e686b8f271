/*
 * Produces notification ids by asking the random number service for a value from 0 up to
 * int.MaxValue - 1 inclusive.
 */
using Core.Framework.Extension.Random;

namespace Mobile.Droid.Infrastructure.Services
{
    public class NotificationIdGenerator : INotificationIdGenerator
    {
        private readonly IRandomNumbersService _randomNumbersService;

        public NotificationIdGenerator(IRandomNumbersService randomNumbersService)
        {
            _randomNumbersService = randomNumbersService;
        }

        public int GenerateNotificationId()
        {
            return _randomNumbersService.GetNumberInclusive(0, int.MaxValue - 1);
        }
    }
}

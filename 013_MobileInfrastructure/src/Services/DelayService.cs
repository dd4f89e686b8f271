/*
 * Exposes Task.Delay as a singleton service with millisecond and TimeSpan overloads, each awaiting
 * the framework delay directly.
 */
using Core.Container.Attributes;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IDelayService))]
    public class DelayService : IDelayService
    {
        public async Task Delay(int milliseconds)
        {
            await Task.Delay(milliseconds);
        }

        public async Task Delay(System.TimeSpan timeSpan)
        {
            await Task.Delay(timeSpan);
        }
    }
}

/*
 * Hands out a fresh IStopwatch on every Create call, while the factory itself is exported as one
 * shared instance.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Core.Framework.Extension.Implementation.Time
{
    [Export(InstanceKind.Single, typeof(IStopwatchFactory))]
    public sealed class StopwatchFactory : IStopwatchFactory
    {
        public IStopwatch Create()
        {
            return new StopwatchImplementation();
        }
    }
}

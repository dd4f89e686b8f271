/*
 * Makes a new SystemTimer per call, which starts at once with the given due time and period.
 */
using System;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
    public class SystemTimersFactory : ISystemTimersFactory
    {
        public ISystemTimer Create(Action callback, int dueTime, int period)
        {
            return new SystemTimer(callback, dueTime, period);
        }
    }
}

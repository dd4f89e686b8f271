/*
 * Declares timer creation with a schedule mode; when none is passed, the default is the mode that
 * waits for handler completion.
 */
using Core.Framework.Extension.Implementation.Threading.Timers;

namespace Common.Domain.Timers
{
    public interface IActiveStateMainThreadTimerFactory
    {
        IActiveStateMainThreadTimer Create(ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
    }
}

/*
 * Satisfies the stop-service contract with an empty Stop, so calling it does nothing.
 */
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    public class StopIndicatorService : IStopAlgoService
    {
        public void Stop()
        {
        }
    }
}

/*
 * Registers each instance with MemoryMonitorService when it is constructed, and calls the
 * parameterless Remove from the finalizer once the instance is collected.
 */
using Common.Domain.MemoryProfiling;

namespace Common.Domain.TestInstrumentation
{
    public class MemoryTrackingObject
    {
        protected MemoryTrackingObject()
        {
            MemoryMonitorService.Add(this);
        }

        ~MemoryTrackingObject()
        {
            MemoryMonitorService.Remove();
        }
    }
}

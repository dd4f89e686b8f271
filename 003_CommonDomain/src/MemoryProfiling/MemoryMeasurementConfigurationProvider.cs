/*
 * Process-wide switch read by MemoryMonitorService. The private constructor makes Instance the
 * only object, and IsEnabled starts false.
 */
namespace Common.Domain.MemoryProfiling
{
    public class MemoryMeasurementConfigurationProvider
    {
        public static MemoryMeasurementConfigurationProvider Instance { get; } =
            new MemoryMeasurementConfigurationProvider();

        private MemoryMeasurementConfigurationProvider()
        {
            
        }

        public bool IsEnabled { get; set; }
    }
}

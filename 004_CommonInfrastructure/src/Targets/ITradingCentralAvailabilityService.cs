/*
 * Exposes one read-only IsEnabled flag for this service's availability.
 */
namespace Common.Infrastructure.Targets
{
    public interface ITradingCentralAvailabilityService
    {
        bool IsEnabled { get; }
    }
}

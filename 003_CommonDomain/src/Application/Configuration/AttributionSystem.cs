/*
 * A choice between two attribution systems; the first member listed is 0.
 */
namespace Common.Domain.Application.Configuration
{
    public enum AttributionSystem
    {
        AppsFlyer,
        Branch
    }
}

/*
 * Extends the build configuration with an app store id, an iOS URL and a chart position cap.
 */
namespace Common.Domain.Application.Configuration
{
    public interface ITouchBuildConfiguration : IBuildConfiguration
    {
        string AppStoreAppId { get; }
        string CTraderIosUrl { get; }

        int ChartMaximumPositionCount { get; }
    }
}

using System;

namespace Core.Container.Features.Monitor
{
    /// <summary>
    /// Raises FeatureRequested on the creating thread the first time a feature is loaded.
    /// </summary>
    public interface IContainerLazyFeatureMonitor : IContainerLazyFeatureMonitorBase
    {
        event Action<IFeatureReportItem> FeatureRequested;
    }
}

namespace Core.Container.Features.Monitor
{
    /// <summary>
    /// The features loaded so far, in the order they were first requested.
    /// </summary>
    public interface IContainerLazyFeatureMonitorBase
    {
        IFeatureReportItem[] GetReport();
    }
}

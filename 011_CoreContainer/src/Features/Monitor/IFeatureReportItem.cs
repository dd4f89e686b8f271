using System;

namespace Core.Container.Features.Monitor
{
    /// <summary>
    /// One feature as first loaded: its key, the type that needed it, and the type (with its
    /// feature) that was being built at the time, null at top level.
    /// </summary>
    public interface IFeatureReportItem
    {
        string FeatureKey { get; }
        Type FirstRequestedType { get; }
        Type CustomerType { get; }
        string CustomerFeatureKey { get; }
    }
}

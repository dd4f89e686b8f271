/*
 * Reports requested features through an event, and returns the keys of loaded features and a
 * feature report.
 */
using System;
using Core.Container.Features.Monitor;

namespace Mobile.ViewModels.Lazy
{
    public interface IMainThreadLazyFeatureMonitor
    {
        event Action<IFeatureReportItem> FeatureRequested;

        string[] GetLoadedFeatureKeys();
        IFeatureReportItem[] GetReport();
    }
}

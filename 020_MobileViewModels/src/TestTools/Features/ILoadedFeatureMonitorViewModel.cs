/*
 * Full-screen test tool screen that lists loaded features as an array of item view models.
 */
using Mobile.ViewModels.Analytic;

namespace Mobile.ViewModels.TestTools.Features
{
    public interface ILoadedFeatureMonitorViewModel : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider
    {
        ILoadedFeatureViewModel[] Items { get; }
    }
}

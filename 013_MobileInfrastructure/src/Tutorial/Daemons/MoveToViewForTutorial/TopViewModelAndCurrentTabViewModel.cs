/*
 * Immutable descriptor of a screen: the top view model type plus an optional tab view model type,
 * where null leaves the tab unspecified.
 */
using System;

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    public class TopViewModelAndCurrentTabViewModel : ITopViewModelAndCurrentTabViewModel
    {
        public TopViewModelAndCurrentTabViewModel(Type topViewModelType, Type? currentTabViewModelType)
        {
            TopViewModelType = topViewModelType;
            CurrentTabViewModelType = currentTabViewModelType;
        }

        public Type TopViewModelType { get; }
        public Type? CurrentTabViewModelType { get; }
    }
}

/*
 * Defines the chart tutorial: a UI-thread collection of tab slides and a selected slide whose
 * setter is marked as used implicitly, as by data binding. It offers previous, next-or-done and
 * skip-or-done commands, plus visibility flags and button text for those buttons.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Tabs;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    public interface IChartTutorialViewModel : INotifyPropertyChanged, IDisposable
    {
        IUIThreadCollection<ITabViewModel> Items { get; }
        ITabViewModel SelectedChartTutorialSlideViewModel { get; [UsedImplicitly] set; }
        IMobileCommand NextOrDoneCommand { get; }
        IMobileCommand PreviousCommand { get; }
        IMobileCommand SkipOrDoneCommand { get; }
        Boolean IsSkipOrDoneButtonVisible { get; }
        Boolean IsPreviousButtonVisible { get; }
        String NextOrDoneButtonText { get; }
    }
}

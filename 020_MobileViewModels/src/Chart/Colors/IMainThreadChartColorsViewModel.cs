/*
 * Main-thread counterpart of the UI-thread colors view model: notifies and disposes.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IMainThreadChartColorsViewModel : INotifyPropertyChanged, IDisposable
    {
        IChartColorConfiguration Configuration { get; }
    }
}

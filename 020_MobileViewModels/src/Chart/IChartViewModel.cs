/*
 * Top-level chart view model that raises property changes and is disposed: exposes its chart
 * context, panels collection, size provider, colors and state flags.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;
using Common.ViewModels.Threading;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart
{
    public interface IChartViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        IChartContext ChartContext { get; }
        IPanelsCollectionViewModel PanelsCollectionViewModel { get; }
        ISizeProvider SizeProvider { get; }
        /// <summary>
        /// Read-only, so readiness is set only by the implementation.
        /// </summary>
        bool Initialized { get; }
        IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        /// <summary>
        /// Second read-only state flag, separate from Initialized.
        /// </summary>
        bool HasInvalidDataError { get; }
    }
}

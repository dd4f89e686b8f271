/*
 * Defines the drawings sheet, with one asynchronous command per drawing type: horizontal line,
 * vertical line, trend line, ray, Fibonacci retracement, equidistant price channel and rectangle.
 * It also offers an Edit command and the shared colors, and Initialize takes a symbol name.
 */
using Common.ViewModels.Threading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using System;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartDrawingsSheetViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
        IAsyncMobileCommand AddHorizontalLineCommand { get; }
        IAsyncMobileCommand AddVerticalLineCommand { get; }
        IAsyncMobileCommand AddTrendLineCommand { get; }
        IAsyncMobileCommand AddRayCommand { get; }
        IAsyncMobileCommand AddFibonacciRetracementCommand { get; }
        IAsyncMobileCommand AddEquidistantPriceChannelCommand { get; }
        IAsyncMobileCommand AddRectangleCommand { get; }
        IMobileCommand Edit { get; }
        void Initialize(String symbolName);
    }
}

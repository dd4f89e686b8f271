/*
 * One item in the chart options sheet, with a name, shared colors and an IsSelected flag whose
 * setter is marked as used implicitly.
 */
using Mobile.ViewModels.Chart.Colors;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public interface IChartOptionSheetItemViewModel : INotifyPropertyChanged, IDisposable
    {
        String Name { get; }
        Boolean IsSelected { get; [JetBrains.Annotations.UsedImplicitly] set; }
        IMainThreadChartColorsViewModel MainThreadChartColorsViewModel { get; }
    }
}

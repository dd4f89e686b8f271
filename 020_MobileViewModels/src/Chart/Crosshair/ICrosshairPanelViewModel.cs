/*
 * Defines the crosshair view model for one chart panel. Callers pass a pixel position to
 * SetDesiredChartPoint, and the view model exposes a chart point, pixel coordinates, a date-time
 * value source and a price line. Activate and Deactivate each have a matching event, and IsActive
 * reports the current state.
 */
using Common.ViewModels.ValueSources;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public interface ICrosshairPanelViewModel : IDisposable, INotifyPropertyChanged
    {
        event Action Activated;
        event Action Deactivated;
        IScalePrecisionValueSource ScalePrecisionValueSource { get; }
        IUIThreadPriceLineViewModel UIThreadPriceLineViewModel { get; }
        IValueSourceViewModel<DateTime?> DateTimeViewModel { get; }
        /// <summary>
        /// Both positions are nullable, so bindings must handle the case where no position exists.
        /// </summary>
        ChartPoint? ChartPoint { get; }
        PixelCoordinates? PixelCoordinates { get; }
        bool IsActive { get; }
        IChartContext ChartContext { get; }
        IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        void SetDesiredChartPoint(PixelCoordinates pixelCoordinates);
        void Activate();
        void Deactivate();
    }
}

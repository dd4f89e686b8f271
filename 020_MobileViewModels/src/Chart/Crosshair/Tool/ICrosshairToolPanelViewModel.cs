/*
 * Defines a crosshair tool for one panel that pairs two crosshair panel view models, a primary one
 * and a measuring one. Plain activation and measure activation are separate, and each has its own
 * pair of events. SetDesiredChartPoint is the entry point for pixel coordinates, and the panel
 * context and shared colors are also exposed.
 */
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairToolPanelViewModel : IDisposable, INotifyPropertyChanged
    {
        event Action Activated;
        event Action Deactivated;
        event Action MeasureActivated;
        event Action MeasureDeactivated;
        ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }
        ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }
        Boolean IsActive { get; }
        Boolean IsMeasureActive { get; }
        IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        IPanelContext PanelContext { get; }

        void ActivateMeasure();
        void DeactivateMeasure();
        void SetDesiredChartPoint(PixelCoordinates pixelCoordinates);
        void Activate();
        void Deactivate();
    }
}

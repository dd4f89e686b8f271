/*
 * Visible window over chart records: x coordinate, counts and indices, a right-edge flag, a size
 * event and a Changed event naming changed fields.
 */
using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public interface IViewPort
    {
        ChartXCoordinate XCoordinate { get; }
        int VisibleRecordCount { get; }
        int MaxVisibleIndex { get; }
        int DefaultStartIndex { get; }
        bool AtTheRightestPosition { get; }
        event Action SizeChanged;
        event Action<ViewPortFields> Changed;
    }
}

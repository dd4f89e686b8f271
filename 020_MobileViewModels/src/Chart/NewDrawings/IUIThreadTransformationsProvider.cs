/*
 * Converts between chart points and pixel coordinates in both directions, raises
 * TransformationsChanged when the mapping changes, and reports ready status.
 */
using System;
using Common.Domain.Application.Ready;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IUIThreadTransformationsProvider : IReadyStatusProvider, IDisposable
    {
        PixelCoordinates GetPixelCoordinates(IPoint point);
        IPoint GetPoint(PixelCoordinates pixelCoordinates);
        event Action TransformationsChanged;
    }
}

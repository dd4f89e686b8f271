/*
 * Disposable recognizer that raises Scroll with a position and a pixel delta, and raises
 * ExtraPointerDetected when another pointer appears.
 */
using System;
using Mobile.Domain.Geometry;
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ISinglePointerScrollGestureRecognizer : IDisposable
    {
        event Action<PixelCoordinates, PixelDelta> Scroll;
        event Action ExtraPointerDetected;
    }
}

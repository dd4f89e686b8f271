/*
 * Disposable recognizer that reports touch down, touch up and touch cancelled, each with pixel
 * coordinates.
 */
using System;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ITouchGestureRecognizer : IDisposable
    {
        event Action<PixelCoordinates> TouchDown;

        event Action<PixelCoordinates> TouchUp;

        event Action<PixelCoordinates> TouchCancelled;
    }
}

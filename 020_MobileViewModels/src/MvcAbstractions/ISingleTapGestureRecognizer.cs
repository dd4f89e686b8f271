/*
 * Disposable recognizer that raises SingleTap with the pixel coordinates of the tapped point.
 */
using System;
using Mobile.Domain.Geometry;
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ISingleTapGestureRecognizer : IDisposable
    {
        event Action<PixelCoordinates> SingleTap;
    }
}

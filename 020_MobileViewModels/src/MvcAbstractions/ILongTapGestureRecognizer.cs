/*
 * Disposable recognizer that raises LongTap with the pixel coordinates of a long press.
 */
using System;
using Mobile.Domain.Geometry;
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface ILongTapGestureRecognizer : IDisposable
    {
        event Action<PixelCoordinates> LongTap;
    }
}

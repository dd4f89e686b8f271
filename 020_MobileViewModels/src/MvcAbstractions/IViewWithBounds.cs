/*
 * Exposes a view's current Bounds and an event raised when they change.
 */
using System;
using Mobile.ViewModels.Geometry;
namespace Mobile.ViewModels.MvcAbstractions
{
    public interface IViewWithBounds
    {
        Bounds Bounds { get; }
        
        event Action BoundsChanged;
    }
}

/*
 * Draws the active-dot marker in a given colour at a pixel point.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public interface IActiveDotRenderer
    {
        void Render(ref DrawingsRendererArgs drawingArgs, PixelCoordinates point, Color color);
    }
}

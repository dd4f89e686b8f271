/*
 * Combines a main-thread drawing with both beam options and two read-only endpoints.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IMainThreadBeam : IMainThreadDrawing, IDrawingWithExtendToInfinityOption, IDrawingWithShowAngleOption
    {
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
    }
}

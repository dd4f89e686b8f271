/*
 * Declares a settable ShowAngle flag for drawings that offer that option.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IDrawingWithShowAngleOption
    {
        bool ShowAngle { get; set; }
    }
}

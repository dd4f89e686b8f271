/*
 * Declares a settable ExtendToInfinity flag for drawings that offer that option.
 */
namespace Mobile.Domain.Drawings.Beam
{
    public interface IDrawingWithExtendToInfinityOption
    {
        bool ExtendToInfinity { get; set; }
    } 
}

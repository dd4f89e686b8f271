/*
 * Declares a horizontal line drawing whose price is nullable and settable.
 */
namespace Mobile.Domain.Drawings.HorizontalLine
{
    public interface IHorizontalLine : IMainThreadDrawing
    {
        double? Price { get; set; }
    }
}

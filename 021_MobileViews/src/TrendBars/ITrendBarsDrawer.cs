/*
 * Draws trend bars using drawing arguments passed by reference.
 */
namespace Mobile.Views.TrendBars
{
    public interface ITrendBarsDrawer
    {
        void Draw(ref DrawingArgs drawingArgs);
    }
}

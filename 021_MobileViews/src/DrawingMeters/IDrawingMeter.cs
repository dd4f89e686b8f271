/*
 * A contract for recording draw request, start and finish events, and for reading or clearing the
 * metrics that result.
 */
namespace Mobile.Views.DrawingMeters
{
    public interface IDrawingMeter
    {
        void DrawRequested();
        
        void DrawFinished();

        DrawingMetrics GetMetrics();
        
        void Reset();
        
        void DrawStarted();
    }
}

/*
 * Callback for zoom changes, registered through ZoomParametersChangedEvent.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IZoomParametersChangedListener
    {
        void OnZoomParametersChanged();
    }
}
